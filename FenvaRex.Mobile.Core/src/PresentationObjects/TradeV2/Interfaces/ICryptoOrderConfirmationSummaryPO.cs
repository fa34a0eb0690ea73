/*
 * Read-only core facts of a crypto order confirmation: the market, the direction, the original
 * quantity and the trigger price.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public interface ICryptoOrderConfirmationSummaryPO : IPOBase
    {
        IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Unlike the header's strings, these are raw decimals, so the view does the formatting.
        /// </summary>
        decimal OriginalQuantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        decimal TriggerPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
