/*
 * Holds the values of a knockout order and keeps its trigger level, price and profit or loss in
 * step. Direction takes the trigger level from the market's bid or offer, each new trigger level
 * is copied into the price, and the price together with the quantity produces ProfitLossValue. For
 * this reason Market has to be set before Direction. SetInitialValues applies the values in that
 * order and applies the given trigger level last.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Validators;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Abstractions;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.Options
{
    public partial class KnockoutTransactionOption : TransactionOption, IKnockoutTransactionOption, IStopLimitProperties
    {
        private decimal? _triggerLevelCalculationValue;
        public TriggerLevelCalculationType TriggerLevelCalculationType { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public bool Guaranteed { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public decimal? TriggerLevelCalculationValue
        {
            get => _triggerLevelCalculationValue;
            [MethodImpl(MethodImplOptions.NoInlining)]private set
            {
                if (value == _triggerLevelCalculationValue)
                    return;

                _triggerLevelCalculationValue = value;
                OnPropertyChanged();
                // The price follows each new trigger level. When a quantity is set, profit or loss
                // then becomes zero: a level of 100 gives a price of 100 and 100 - 100.
                PriceValue = value;
            }
        }
        public decimal? TriggerPrice { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        private decimal? _price;
        private int? _orderId;
        private Direction _direction;
        private IMarket _market;
        private decimal? _quantity;

        public int? OrderId
        {
            get => _orderId;
            [MethodImpl(MethodImplOptions.NoInlining)]private set
            {
                _orderId = value;
                OnPropertyChanged();
            }
        }

        public decimal? PriceValue
        {
            get => _price;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if (value == _price)
                    return;

                _price = value;
                OnPropertyChanged();
                // Quantity only decides whether there is a result and is not multiplied in. For
                // Buy with trigger level 100 and price 105 this gives 5, and for any other
                // direction it gives -5; a null price or level yields null.
                ProfitLossValue = Quantity.HasValue
                    ? Direction == Direction.Buy ? value - TriggerLevelCalculationValue : TriggerLevelCalculationValue - value
                    : null;
            }
        }

        public Direction Direction
        {
            get => _direction;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if (value == _direction)
                    return;

                _direction = value;
                OnPropertyChanged();
                // Market must already be set because its Bid or Offer is read here. The side is
                // chosen by ActualDirection, while profit or loss uses Direction. Assigning the
                // current direction returns early and reads nothing from the market.
                TriggerLevelCalculationValue = ActualDirection == Direction.Buy ? Market.Bid : Market.Offer;
                PriceValue = TriggerLevelCalculationValue;
            }
        }

        [FenvaRex.Mobile.Core.Attributes.DecimalForceSetValue]
        public decimal? Quantity
        {
            get => _quantity;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // There is no equality check, so assigning the same quantity still notifies and
                // recomputes profit or loss from the current price.
                _quantity = value;
                OnPropertyChanged();
                ProfitLossValue = PriceValue.HasValue
                    ? Direction == Direction.Buy ? PriceValue - TriggerLevelCalculationValue : TriggerLevelCalculationValue - PriceValue
                    : null;
            }
        }

        public IMarket Market
        {
            get => _market;
            [MethodImpl(MethodImplOptions.NoInlining)]private set
            {
                _market = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Fixed as good till cancelled, with no expiry date.
        /// </summary>
        public OrderApplicability OrderApplicability { [MethodImpl(MethodImplOptions.NoInlining)]get; }= OrderApplicability.GoodTillCancelled;
        public DateTime? ExpiryDateTime { [MethodImpl(MethodImplOptions.NoInlining)]get; }= null;



        private decimal? _orderPrice;
        private decimal? _knockoutLevel;
        public decimal? KnockoutLevel
        {
            get => _knockoutLevel;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                _knockoutLevel = value;
            }
        }
        public decimal? OrderPrice
        {
            get => _orderPrice;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                _orderPrice = value;
                OnPropertyChanged(nameof(PriceValue));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInitialValues(IMarket market,  Direction direction, int? orderId, decimal? quantity,   decimal? triggerLevelCalculationValue)
        {

            // Set first because the Direction setter reads the market's prices.
            Market = market;

            Direction = direction;
            Quantity = quantity;

            OrderId = orderId;
            // Applied last, so a level that differs from the current one replaces the level taken
            // from the market and is also copied into the price.
            TriggerLevelCalculationValue = triggerLevelCalculationValue;
        }

    }
}
