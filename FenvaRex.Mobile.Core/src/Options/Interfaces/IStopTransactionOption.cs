namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// An option of a stop order, whose quantity follows what the transaction still has open.
    /// </summary>
    public interface IStopTransactionOption
    {
        decimal? Quantity { get; set; }
    }
}
