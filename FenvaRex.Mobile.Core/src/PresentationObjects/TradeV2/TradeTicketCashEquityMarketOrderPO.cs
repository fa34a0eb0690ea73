/*
 * Market order type for a cash equity trade ticket. A quantity entered here is rounded to the
 * share decimal places before it reaches the base. The same rounded value also feeds a separate
 * estimated quantity, where zero or negative input is replaced by a small floor. The type also
 * holds the selected quantity segment, the segment labels, and the market status and working-hours
 * objects. The working-hours object is created through SetupMarketWorkingHours. Only a Normal
 * market status counts as tradeable.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketCashEquityMarketOrderPO : TradeTicketCashEquityOrderTypePOBase, ITradeTicketCashEquityMarketOrderPO
    {
        private readonly IPlaceTradeV2Action _placeTradeV2Action;
        private readonly int _accountCurrencyDecimalPlaces;
        private readonly string _accountCurrency;
        private readonly ICashEquityOrderSummaryV2Factory _orderSummaryFactory;
        private readonly IRequestV2SimulationOnMarketOrderAction _requestV2SimulationOnMarketOrderAction;
        private readonly IGetEstimatedQuantityAction _getEstimatedQuantityAction;
        private readonly IMarketWorkingHoursPOFactory _marketWorkingHoursPOFactory;
        private readonly int _quantityDecimalPlacesForNumberOfShares;
        /// <summary>
        /// Maps each quantity-type enum value to its label. The getter exposes this dictionary
        /// itself, so callers that modify it change it here too.
        /// </summary>
        private readonly Dictionary<Enum, string> _marketOrderQuantityTypeDictionary;

        private MarketOrderQuantityType _currentSegment;
        /// <summary>
        /// Written only by the Quantity setter, from the already rounded value.
        /// </summary>
        private decimal _estimatedQuantity;
        private bool _isWaitingForOrderSummaryUpdate;
        private decimal? _notionalValue;
        private IMarketStatusPO _marketStatusPO;
        private IMarketWorkingHoursPO _marketWorkingHoursPO;

        public override TransactionTypeV2 TransactionType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The rounded value is the order type's size (as entered) and its estimated quantity.
        /// </summary>
        public override decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if(value.HasValue)
                {
                    // Math.Round uses banker's rounding by default. With 0 places, 2.5 becomes 2
                    // and 3.5 becomes 4; with 2 places, 1.234 becomes 1.23.
                    value = Math.Round(value.Value, _quantityDecimalPlacesForNumberOfShares);
                }

                // The base receives the rounded value, so any extra decimals the user typed are
                // never stored.
                base.Quantity = value;

                // Zero or negative input gives 0 when shares are whole, and otherwise the constant
                // 0.1, whatever the number of places. Null gives 0 through GetValueOrDefault. For
                // example, with 2 places an input of -3 stores -3 on the base but 0.1 here, while
                // an input of 1.234 stores 1.23 in both places.
                _estimatedQuantity = value.HasValue && value.Value <= 0
                    ? _quantityDecimalPlacesForNumberOfShares == 0 ? 0 : 0.1m
                    : value.GetValueOrDefault();
            }
        }

        public string QuantityPlaceholder { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public MarketOrderQuantityType CurrentSegment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _currentSegment;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _currentSegment, value);
        }

        public override int QuantityDecimalPlaces { [MethodImpl(MethodImplOptions.NoInlining)] get => base.QuantityDecimalPlaces; }

        public bool IsTradeByValueAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Dictionary<Enum, string> MarketOrderQuantityTypeDictionary { [MethodImpl(MethodImplOptions.NoInlining)] get => _marketOrderQuantityTypeDictionary; }

        /// <summary>
        /// Each call asks the factory for a new object. The property then raises change
        /// notification only if that result differs from the current one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void SetupMarketWorkingHours(IMarketPO marketPO)
        {
            MarketWorkingHoursPO = _marketWorkingHoursPOFactory.Create(marketPO);
        }

        public IMarketWorkingHoursPO MarketWorkingHoursPO
        {
            get => _marketWorkingHoursPO;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => SetProperty(ref _marketWorkingHoursPO, value);
        }

        /// <summary>
        /// Unlike MarketWorkingHoursPO, this property has a public setter, so any caller can
        /// replace the status and trigger notification.
        /// </summary>
        public IMarketStatusPO MarketStatusPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _marketStatusPO;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _marketStatusPO, value);
        }

        /// <summary>
        /// Builds a new one-element array on every read, so no caller shares or alters a stored
        /// copy. Market orders accept only Normal, while the RFQ type also accepts Closed.
        /// </summary>
        public override MarketStatusSummary[] TradeableMarketStatuses
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new[] {MarketStatusSummary.Normal};
        }
    }
}
