namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// A stop option that trails the price at a distance.
    /// </summary>
    public interface ITrailingStopTransactionOption
    {
        decimal? TrailingStopDistance { get; set; }
    }
}
