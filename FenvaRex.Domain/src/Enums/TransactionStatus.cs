namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// The outcome of a request on a transaction.
    /// </summary>
    public enum TransactionStatus
    {
        Pending,
        Executed,
        Rejected
    }
}
