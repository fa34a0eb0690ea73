/*
 * Presents a market order on a crypto market. Quantity is entered either as a number of units or,
 * when trade by value is enabled, as a notional value, depending on CurrentSegment. The injected
 * crypto validator decides both QuantityError and whether PlaceTransactionAsync sends the order;
 * the response is then mapped to a Success or Failed result. UpdateTradeableFunds records the
 * available quantity, which UpdateQuantity uses as its fallback. In trade-by-value mode it also
 * switches to the notional-value segment and loads the open position for the market once.
 * CalculateOrderSummary fills the order summary, or an empty one when no quantity is set.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using Actions.ActionsParameters.TradeV2;
    using Actions.ActionsParameters.TradeV2.Interfaces;
    using Actions.TradeV2.Interfaces;

    using Attributes;

    using Base;

    using Constants;

    using Domain.Enums;
    using Domain.Exceptions;
    using Domain.Interfaces;
    using Domain.Models;
    using Domain.Models.Enums;
    using Domain.Models.Interfaces;
    using Domain.Pools.Interfaces;

    using Enums;
    using Enums.TradeV2;

    using FenvaRex.Mobile.Core.Extensions;

    using FluentValidation;


    using Interfaces;

    using Mapster;



    using NavigationParams;

    using Options;

    using PresentationObjects.Trade.Interfaces;

    using Services.Analytics.Interfaces;
    using Services.TradeV2.DataServices;
    using Services.Translations.Interfaces;

    using Trade;

    using Translations;

    public partial class TradeTicketCryptoMarketOrderPO : TradeTicketOrderTypePOBase, ITradeTicketCryptoMarketOrderPO
    {
        /// <summary>
        /// Passed to the place-trade action parameters together with the market, direction and
        /// trading account.
        /// </summary>
        private const ushort SubmitOperationTimeoutInSeconds = 15;

        private readonly string _accountCurrency;
        private readonly IMarket _market;
        private readonly IValidator _cryptoValidator;
        private readonly IMarketDirectionSelectionPO _marketDirectionSelectionPO;
        private readonly ICalculateCryptoOrderSummaryAction _calculateOrderSummaryAction;
        private readonly IPlaceTradeV2Action _placeTradeV2Action;
        private readonly IAnalyticsService _analyticsService;
        /// <summary>
        /// Backing field for Quantity. CalculateOrderSummary and the open-position lookup also
        /// write it directly, without going through the setter.
        /// </summary>
        private decimal? _quantity;
        /// <summary>
        /// Funds value from the last UpdateTradeableFunds call. It is the fallback quantity outside
        /// the notional-value segment and also feeds FormattedTotalFunds.
        /// </summary>
        private decimal _availableQuantity;
        /// <summary>
        /// Quantity sent to the summary calculation in the notional-value segment. It is reset to 0
        /// by UpdateTradeableFunds and when the quantity is empty.
        /// </summary>
        private decimal _estimatedQuantity;
        private decimal? _lastQuantity;
        private decimal? _lastValue;
        /// <summary>
        /// Set once the open-position lookup has run, so later funds updates skip it.
        /// </summary>
        private bool _initialPositionWasShown;
        /// <summary>
        /// Unit count (NumberOfShares) or amount (NotionalValue). It drives the decimal places,
        /// IsTradeByValue on placement and which quantity the summary uses.
        /// </summary>
        private MarketOrderQuantityType _currentSegment;

        private readonly bool tradeByValueIsEnabled;
        private readonly Dictionary<Enum, string> _marketOrderQuantityTypeDictionary;

        private readonly ICryptoOrderSummaryV2PO _orderSummaryPO;

        public bool IsTradeByValueAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.tradeByValueIsEnabled;
        }

        public Dictionary<Enum, string> MarketOrderQuantityTypeDictionary
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _marketOrderQuantityTypeDictionary;
        }

        public ICryptoOrderSummaryV2PO OrderSummaryPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderSummaryPO;
        }

        public override TransactionTypeV2 TransactionType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => TransactionTypeV2.Market;
        }

        public string SnackbarKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => UicompTranslationIDs.Snackbar.CryptoMarketOrderPlaced;
        }

        public string PlaceOrderSuccessMessageTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Translation.GetText(TranslationKeyIDs.PO_SUBMIT_TRADE_CRYPTO_SUCCESS_TEXT, _market.Name);
        }

        public PortfolioPrepareParams FinalScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => PortfolioPrepareParams.OpenPositions;
        }

        public MarketOrderQuantityType CurrentSegment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _currentSegment;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter only stores a changed value. It raises no property-change
                // notification on either path.
                if (_currentSegment == value)
                {
                    return;
                }

                _currentSegment = value;
            }
        }

        public string QuantityPlaceholder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => $"{Translation.GetText(TranslationKeyIDs.TRADE_PLACEHOLDER_TEXT_VALUE)} (USD)";
        }

        public string QuantityHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return $"{Translation.GetText(TranslationKeyIDs.TRADE_PLACEHOLDER_TOOLTIP_NON_CM_QUANTITY_TEXT, QuantityDecimalPlaces)}";
            }
        }

        public override string QuantityError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _cryptoValidator.Validate(new ValidationContext<TradeTicketCryptoMarketOrderPO>(this)).Errors.FirstOrDefault()?.ErrorMessage;
        }

        public int QuantityDecimalPlaces
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Both named segments use the market's quantity decimals. Any other segment value
                // uses the crypto input maximum from BusinessLogicConstants.
                switch (_currentSegment)
                {
                    case MarketOrderQuantityType.NumberOfShares:
                        return _market.QuantityDecimalPlaces;
                    case MarketOrderQuantityType.NotionalValue:
                        return _market.QuantityDecimalPlaces;
                    default:
                        return (int)BusinessLogicConstants.CRYPTO_ORDER_INPUT_MAX_DECIMAL_PLACES;
                }
            }
        }

        public override decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _quantity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetBindableBackingFieldProperty(ref this._quantity, value, nameof(QuantityError));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IPlaceOrderV2ExecutionResult> PlaceTransactionAsync(IMarket market, Direction direction)
        {
            // An order that fails the validator is not placed; its quantity error says why.
            if (!Validate())
            {
                return null;
            }

            // The same entered number is sent as both Quantity and ValueQuantity. IsTradeByValue
            // is true only in the NotionalValue segment. Example: NotionalValue with a Quantity of
            // 50 gives Quantity 50, ValueQuantity 50 and IsTradeByValue true.
            PlaceTradeV2ActionParams actionParams = new PlaceTradeV2ActionParams(market, direction, TradingAccountId, SubmitOperationTimeoutInSeconds)
            {
                Currency = _accountCurrency,
                Quantity = Quantity.Value,
                ValueQuantity = Quantity.Value,
                ValueCurrency = QuantityCurrencyCode,
                IsTradeByValue = _currentSegment == MarketOrderQuantityType.NotionalValue,
                QuantityDecimalPlaces = QuantityDecimalPlaces
            };

            IPlaceOrderV2Response response = await _placeTradeV2Action.ExecuteGuarded(actionParams);

            // A null response also lands here through the null-conditional check, giving a Failed
            // result that wraps null.
            if (response?.ExecutionResult != OrderV2ExecutionResult.Success)
            {
                IPlaceOrderV2ExecutionResult failedResult = new PlaceOrderV2ExecutionResult(response, OrderV2ExecutionResult.Failed);
                return failedResult;
            }

            IPlaceOrderV2ExecutionResult successResult = new PlaceOrderV2ExecutionResult(response, OrderV2ExecutionResult.Success);

            return successResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void CalculateOrderSummary()
        {
            // With no quantity, the summary is filled with an empty placeholder instead of calling
            // the calculation action, and the cached quantities are cleared.
            if (Quantity == null)
            {
                int decimals;

                // The decimals follow the trade-by-value setting, not the current segment.
                if (this.tradeByValueIsEnabled)
                {
                    // In trade-by-value mode, the decimals are the account currency's.
                    decimals = AccountCurrencyDecimalPlaces;
                }
                else
                {
                    decimals = _market.QuantityDecimalPlaces;
                }

                // On this path the refreshing flag is cleared before the empty summary is pushed.
                // On the calculated path below it is cleared after.
                _orderSummaryPO.IsOrderSummaryRefreshing = false;
                _orderSummaryPO.UpdateValue(this.tradeByValueIsEnabled
                    ? EmptyOrderSummary(MarketOrderQuantityType.NotionalValue)
                    : EmptyOrderSummary(MarketOrderQuantityType.NumberOfShares), decimals);

                _quantity = null;
                // With the available quantity reset to 0, a later UpdateQuantity(null) outside the
                // notional segment sets Quantity to 0 until funds arrive again.
                _availableQuantity = 0;
                _lastQuantity = null;
                _estimatedQuantity = 0;
                return;
            }

            // Example: with trade by value on, the NotionalValue segment, _estimatedQuantity 0.02
            // and Quantity 100, the summary is requested for 0.02. Otherwise the entered Quantity
            // is used. The request is always typed as NumberOfShares.
            decimal quantity = this.tradeByValueIsEnabled && _currentSegment == MarketOrderQuantityType.NotionalValue ? _estimatedQuantity : Quantity.Value;
            var cryptoOrderSummaryParams = new Actions.ActionsParameters.CalculateCryptoOrderSummaryV2ActionParameter(_market, _marketDirectionSelectionPO.Direction, quantity,
                                                                                       MarketOrderQuantityType.NumberOfShares);

            ICryptoOrderSummaryV2 result = await _calculateOrderSummaryAction.ExecuteGuarded(cryptoOrderSummaryParams);

            // The calculated summary is always formatted with account-currency decimals, whatever
            // the segment.
            _orderSummaryPO.UpdateValue(result, AccountCurrencyDecimalPlaces);
            _orderSummaryPO.IsOrderSummaryRefreshing = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateQuantity(decimal? quantity = null)
        {
            // Without a market, neither the quantity nor the total funds change.
            if (_market == null)
            {
                return;
            }

            // Example: in the NumberOfShares segment, a null argument with _availableQuantity 2.5
            // sets Quantity to 2.5. In the NotionalValue segment, null stays null.
            Quantity = _currentSegment != MarketOrderQuantityType.NotionalValue ? quantity ?? _availableQuantity : quantity;

            // With trade by value on and a non-notional segment, the total shows the available
            // quantity. Otherwise it shows the current quantity, or the available quantity when
            // the quantity is empty.
            if (this.tradeByValueIsEnabled && !_currentSegment.Equals(MarketOrderQuantityType.NotionalValue))
            {
                _orderSummaryPO.FormattedTotalFunds = _market.GetQuantityFormatted(_availableQuantity);
            }
            else
            {
                _orderSummaryPO.FormattedTotalFunds = Quantity.HasValue ? _market.GetQuantityFormatted(Quantity.Value) : _market.GetQuantityFormatted(_availableQuantity);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateTradeableFunds(Money tradeableFunds)
        {
            _availableQuantity = tradeableFunds.Value;
            // New funds discard the previous estimate, so the next notional-value summary uses 0
            // until _estimatedQuantity is set again.
            _estimatedQuantity = 0;

            if (this.tradeByValueIsEnabled)
            {
                // The field is assigned directly, bypassing the CurrentSegment setter.
                _currentSegment = MarketOrderQuantityType.NotionalValue;
                ShowOpenedPositionQuantityIfNecessary();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOpenedPositionQuantityIfNecessary()
        {
            // The open position is shown at most once per ticket, after the first completed
            // lookup.
            if (this._initialPositionWasShown)
            {
                return;
            }

            IOpenPositionsPool openPositionsPool = _openPositionsPool;
            // All open positions are loaded first. The market-specific list is read in the
            // continuation once that load finishes.
            var loadSessionAsync = openPositionsPool.GetOpenPositions();

            loadSessionAsync.ContinueWith(async _ =>
            {
                IList<IPosition> openTransactions = await openPositionsPool.GetOpenPositionsForMarket(_market.Id);

                // Only the first position's absolute quantity is used, so the shown value is
                // non-negative whatever sign the position carries. With no positions, _quantity
                // stays unchanged.
                foreach (IPosition openTransaction in openTransactions)
                {
                    _quantity = Math.Abs(openTransaction.Quantity.Value);
                    break;
                }

                // The flag is set only once the continuation runs, not when the lookup is started.
                this._initialPositionWasShown = true;
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Validate()
        {
            // Uses the same validator as QuantityError but only checks IsValid.
            return _cryptoValidator.Validate(new ValidationContext<TradeTicketCryptoMarketOrderPO>(this)).IsValid;
        }
    }
}
