/*
 * Exposes the cost lines of a cash-equity order summary as display strings, with a flag for each
 * optional line. UpdateCosts refreshes them from an ICashEquityOrderSummaryV2.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public interface ICashEquityOrderSummaryV2PO : IOrderSummaryV2PO
    {
        string FxConversion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string ValueOfShares
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string Commission
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string Taxes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string Total
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Each flag pairs with the string of the same line. ValueOfShares and Total have no flag.
        /// </summary>
        bool IsCommissionAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsTaxesAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsFxConversionAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The only settable member, so a caller can relabel the total row.
        /// </summary>
        string TotalTitleText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Both force flags default to true, so a call that passes only the summary passes true for
        /// both. Taxes has no force flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateCosts(ICashEquityOrderSummaryV2 orderSummary, bool forcedToShowFxConversion = true, bool forcedToShowCommission = true);
    }
}
