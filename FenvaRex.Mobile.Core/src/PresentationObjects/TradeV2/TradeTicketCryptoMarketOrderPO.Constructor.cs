using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Validators.ValidationProperties.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketCryptoMarketOrderPO : ICryptoValidationProperties
    {
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// A crypto market order on the market the direction selection shows, sized in units at the market's size
        /// precision, or by value where trade-by-value is on.
        /// </summary>
        public TradeTicketCryptoMarketOrderPO(string title, bool selected, IMarketDirectionSelectionPO marketDirectionSelectionPO, ICryptoOrderSummaryV2PO orderSummaryPO,
            CryptoOrderServices services, bool isTradeByValueAvailable, Dictionary<Enum, string> marketOrderQuantityTypeDictionary)
            : base(title, selected)
        {
            _marketDirectionSelectionPO = marketDirectionSelectionPO;
            _market = marketDirectionSelectionPO.Market;
            _orderSummaryPO = orderSummaryPO;
            (_placeTradeV2Action, _calculateOrderSummaryAction, _openPositionsPool, _analyticsService, _userRepository) =
                (services.Place, services.CalculateOrderSummary, services.OpenPositionsPool, services.AnalyticsService, services.UserRepository);
            (_accountCurrency, AccountCurrencyDecimalPlaces) = (services.AccountCurrency, services.AccountCurrencyDecimalPlaces);
            tradeByValueIsEnabled = isTradeByValueAvailable;
            _marketOrderQuantityTypeDictionary = marketOrderQuantityTypeDictionary;
            _currentSegment = MarketOrderQuantityType.NumberOfShares;
            _cryptoValidator = services.ValidatorFactory.Create(this);
        }

        public IMarket Market => _market;

        public Direction Direction => _marketDirectionSelectionPO.Direction;

        public decimal AvailableQuantity => _availableQuantity;

        public decimal EstimatedQuantity => _estimatedQuantity;

        public string CurrentHint => QuantityHint;

        public int AccountCurrencyDecimalPlaces { get; }

        /// <summary>
        /// A market order has no limit price, nor bounds on one.
        /// </summary>
        public decimal? LimitPriceCrypto => null;

        public decimal MinimumLimitPrice => decimal.Zero;

        public decimal MaximumLimitPrice => decimal.MaxValue;

        /// <summary>
        /// The units entered, or those the value entered buys at the side's price.
        /// </summary>
        public decimal? QuantityCrypto => _currentSegment == MarketOrderQuantityType.NotionalValue ? Quantity / StakeSummaryPrice : Quantity;

        public decimal MinimumQuantity => _market.WebMinSize ?? decimal.Zero;

        public decimal MaximumQuantity => _market.GetMaxLimitForDirection(Direction);

        public bool IsMinimumQuantityMet => QuantityCrypto is decimal quantity && _market.SatisfiesMinimumQuantityForOrder(quantity);

        /// <summary>
        /// The value entered, or the units entered at the side's price.
        /// </summary>
        public decimal? MoneyEquivalent => _currentSegment == MarketOrderQuantityType.NotionalValue ? Quantity : Quantity * StakeSummaryPrice;

        /// <summary>
        /// The order's value may reach the funds available to trade.
        /// </summary>
        public decimal MaximumMoneyEquivalent => _availableQuantity;

        public decimal? StakeSummaryPrice => _market.HasPrice ? _market.GetPriceForDirection(Direction) : null;

        public decimal? StakeSummaryPriceCrypto => _currentSegment == MarketOrderQuantityType.NotionalValue ? null : StakeSummaryPrice;

        /// <summary>
        /// The account the order is placed on: the user's current trading account.
        /// </summary>
        private int TradingAccountId => _userRepository.GetUser().CurrentTradingAccount.TradingAccountId;

        /// <summary>
        /// A value is entered in the account's currency; a number of units has none.
        /// </summary>
        private string QuantityCurrencyCode => _currentSegment == MarketOrderQuantityType.NotionalValue ? _accountCurrency : null;

        public override IOrderSummaryV2PO ConvertToSummaryInfoPO() => OrderSummaryPO;

        public override bool ShouldShowTradeCost(MarketStatusSummary marketStatusSummary) => marketStatusSummary == MarketStatusSummary.Normal;

        public override TransactionTypeWithDirectionV2 GetTransactionTypeWithDirection(Direction direction) =>
            direction == Direction.Buy ? TransactionTypeWithDirectionV2.Buy : TransactionTypeWithDirectionV2.Sell;

        public override Task<IPlaceOrderV2ExecutionResult> PlaceOrder(IMarket market, Direction direction) => PlaceTransactionAsync(market, direction);

        /// <summary>
        /// A quantity (or a value) entered, on a priced market; a number of units the market takes, worth no more than the funds
        /// to trade (the order's validator passes).
        /// </summary>
        public override bool CanPlaceOrder(IMarket market) =>
            Quantity > 0 && market.HasPrice && (_currentSegment == MarketOrderQuantityType.NotionalValue || market.SatisfiesMinimumQuantityForOrder(Quantity.Value)) &&
            _cryptoValidator.Validate(new ValidationContext<TradeTicketCryptoMarketOrderPO>(this)).IsValid;

        /// <summary>
        /// The summary of no order, for a quantity entered as units or as a value.
        /// </summary>
        private static ICryptoOrderSummaryV2 EmptyOrderSummary(MarketOrderQuantityType quantityType) =>
            new CryptoOrderSummaryV2(Money.Empty, Money.Empty, Money.Empty) { QuantityType = quantityType };

        private static class TranslationKeyIDs
        {
            public const string PO_SUBMIT_TRADE_CRYPTO_SUCCESS_TEXT = "PoSubmitTradeCryptoSuccessText";
            public const string TRADE_PLACEHOLDER_TEXT_VALUE = "TradePlaceholderTextValue";
            public const string TRADE_PLACEHOLDER_TOOLTIP_NON_CM_QUANTITY_TEXT = "TradePlaceholderTooltipNonCmQuantityText";
        }

        /// <summary>
        /// What a crypto market order places, sums up and checks with, the open positions it starts from, the user's
        /// account and its currency.
        /// </summary>
        public class CryptoOrderServices
        {
            public CryptoOrderServices(IPlaceTradeV2Action place, ICalculateCryptoOrderSummaryAction calculateOrderSummary, IOpenPositionsPool openPositionsPool,
                IValidatorFactory<ICryptoValidationProperties> validatorFactory, IAnalyticsService analyticsService, IUserRepository userRepository,
                string accountCurrency, int accountCurrencyDecimalPlaces) =>
                (Place, CalculateOrderSummary, OpenPositionsPool, ValidatorFactory, AnalyticsService, UserRepository, AccountCurrency, AccountCurrencyDecimalPlaces) =
                (place, calculateOrderSummary, openPositionsPool, validatorFactory, analyticsService, userRepository, accountCurrency, accountCurrencyDecimalPlaces);

            public IPlaceTradeV2Action Place { get; }

            public ICalculateCryptoOrderSummaryAction CalculateOrderSummary { get; }

            public IOpenPositionsPool OpenPositionsPool { get; }

            public IValidatorFactory<ICryptoValidationProperties> ValidatorFactory { get; }

            public IAnalyticsService AnalyticsService { get; }

            public IUserRepository UserRepository { get; }

            public string AccountCurrency { get; }

            public int AccountCurrencyDecimalPlaces { get; }
        }
    }
}
