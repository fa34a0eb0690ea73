namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// The knockout level picked on a trade ticket of a knockout market.
    /// </summary>
    public interface IKnockoutTransactionOption
    {
        /// <summary>
        /// The level picked; null when none is.
        /// </summary>
        object SelectedOption { get; set; }

        /// <summary>
        /// The step the distance slider starts at.
        /// </summary>
        decimal? InitialSliderStep { get; }
    }
}
