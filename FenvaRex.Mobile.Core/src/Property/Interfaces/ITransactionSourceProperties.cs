namespace FenvaRex.Mobile.Core.Property.Interfaces
{
    /// <summary>
    /// Where a transaction was started (watchlist, position, list of signals...) and its order reference,
    /// which the transaction factories put on the request.
    /// </summary>
    public interface ITransactionSourceProperties
    {
        string Source { get; }

        string OrderReference { get; }
    }
}
