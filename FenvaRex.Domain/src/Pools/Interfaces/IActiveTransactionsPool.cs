/*
 * Tracks transaction results whose orders await an update: one call marks a result as needing an
 * update, another checks whether it is still waiting, and an awaitable waits for the update.
 */
namespace FenvaRex.Domain.Pools.Interfaces
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Interfaces.Base;
    public interface IActiveTransactionsPool :
        ITransactionsPool
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsOrderWaitingForUpdate(
            ITransactionResultBase transactionResultBase);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task WaitForOrderUpdate(
            ITransactionResultBase transactionResultBase);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetOrderNeedsUpdate(
            ITransactionResultBase transactionResultBase);
    }
}
