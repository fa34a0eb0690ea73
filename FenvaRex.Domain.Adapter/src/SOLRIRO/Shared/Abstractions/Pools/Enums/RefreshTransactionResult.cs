/*
 * Values that StartRefreshTransaction in IRefreshTransactionHandler returns; an unset field of
 * this type reads as Success, the zero member.
 */
namespace SOLRIRO.Shared.Abstractions.Pools.Enums
{
    public enum RefreshTransactionResult
    {
        Success,
        Error,
        FoundPendingTransaction,
    }
}
