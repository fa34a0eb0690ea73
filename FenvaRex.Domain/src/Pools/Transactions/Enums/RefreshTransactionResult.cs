/*
 * Lists the three outcomes that starting a refresh transaction can report.
 */
namespace FenvaRex.Domain.Pools.Transactions.Enums
{
    public enum RefreshTransactionResult
    {
        Success,
        Error,
        FoundPendingTransaction
    }
}
