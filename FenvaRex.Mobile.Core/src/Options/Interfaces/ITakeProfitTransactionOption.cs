namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// A take-profit option's price.
    /// </summary>
    public interface ITakeProfitTransactionOption
    {
        decimal? Price { get; }
    }
}
