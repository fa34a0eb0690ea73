/*
 * Declares a factory for cash-equity V2 order summaries with two overloads: one builds the summary
 * from an ICreateCashEquityOrderSummaryV2ActionParameter, the other takes no arguments at all.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions.Interfaces
{
    public interface ICashEquityOrderSummaryV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ICashEquityOrderSummaryV2 Create(ICreateCashEquityOrderSummaryV2ActionParameter parameter);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        ICashEquityOrderSummaryV2 Create();
    }
}
