/*
 * Limit order type for a cash equity trade ticket, built on the shared stop-limit base class. It
 * overrides two get-only auto-properties that have no initializer. Each therefore holds its
 * default (the enum's zero value, or null for the array) unless a constructor assigns it.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketCashEquityLimitOrderPO : TradeTicketCashEquityStopLimitOrderPOBase, ITradeTicketCashEquityLimitOrderPO
    {
        /// <summary>
        /// There is no setter, so the transaction type can only be set during construction and
        /// can't change after the object is built.
        /// </summary>
        public override TransactionTypeV2 TransactionType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Lists the market states in which this order type may be traded. Like TransactionType, it
        /// is fixed once construction ends.
        /// </summary>
        public override MarketStatusSummary[] TradeableMarketStatuses { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
