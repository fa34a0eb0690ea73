namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// A stop-loss option's price.
    /// </summary>
    public interface IStopLossTransactionOption
    {
        decimal? Price { get; }
    }
}
