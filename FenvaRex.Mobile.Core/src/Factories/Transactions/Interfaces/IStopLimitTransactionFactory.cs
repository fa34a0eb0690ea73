/*
 * Declares a factory that turns selectable transaction options into request objects: a take-profit
 * option becomes an ILimitRequest, while a stop-loss option or a knockout option becomes an
 * IStopRequest.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions.Interfaces
{
    public interface IStopLimitTransactionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ILimitRequest CreateLimitRequest(ITakeProfitSelectableTransactionOption takeProfitTransactionOption);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        IStopRequest CreateStopRequest(IStopLossSelectableTransactionOption stopLossTransactionOption);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        IStopRequest CreateStopRequest(IKnockoutTransactionOption knockoutTransactionOption);
    }
}
