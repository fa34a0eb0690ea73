/*
 * Request-for-quote order type for a cash equity trade ticket. Initialize derives a minimum
 * quantity and its display text from a count of decimal places. SetupMarketWorkingHours builds the
 * working-hours object for a given market. Unlike the market order type, this type treats both
 * Normal and Closed market states as tradeable.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketCashEquityRfqOrderPO : TradeTicketCashEquityOrderTypePOBase, ITradeTicketCashEquityRfqOrderPO
    {
        private readonly ITradeOrderConfirmationV2ParamsFactory _tradeOrderConfirmationParamsFactory;
        private readonly IExtendedMvxNavigationService _navigationService;
        private readonly IMarketWorkingHoursPOFactory _marketWorkingHoursPOFactory;
        private IMarketWorkingHoursPO _marketWorkingHoursPO;

        public IMarketWorkingHoursPO MarketWorkingHoursPO
        {
            get => _marketWorkingHoursPO;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => SetProperty(ref _marketWorkingHoursPO, value);
        }

        public override TransactionTypeV2 TransactionType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Each call replaces MarketWorkingHoursPO with a new result from the factory. Change
        /// notification is raised when that result differs from the current object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void SetupMarketWorkingHours(IMarketPO marketPO)
        {
            MarketWorkingHoursPO = _marketWorkingHoursPOFactory.Create(marketPO);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public void Initialize(int quantityDecimalPlaces)
        {
            // The minimum is one unit in the last decimal place: 2 places gives 1/100 = 0.01, and
            // 0 places gives 1. Math.Pow returns a double, which is cast to decimal before the
            // division. Above 28 places the cast throws OverflowException, because 10^29 is beyond
            // decimal's range.
            MinimumQuantity = decimal.One / (decimal)Math.Pow(10, quantityDecimalPlaces);
            // The display text is formatted with the same number of places as the minimum it
            // shows.
            IncrementToDisplay = MinimumQuantity.HasValue
                ? MinimumQuantity.Value.FormatDecimalPlaces(quantityDecimalPlaces)
                : null;
        }

        /// <summary>
        /// Builds a new array on every read. Closed is listed alongside Normal, so this order type
        /// remains tradeable while the market is closed.
        /// </summary>
        public override MarketStatusSummary[] TradeableMarketStatuses
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new [] { MarketStatusSummary.Normal, MarketStatusSummary.Closed };
        }
    }
}
