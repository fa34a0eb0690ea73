/*
 * Models a stop-loss choice whose kind is regular, trailing or guaranteed, on top of the
 * selectable limit option it extends. The constructor reads what the market permits and attaches a
 * validator built for the mode over this option. Changing the kind updates Guaranteed and type
 * selection and then re-runs the base quantity handling. SetInitialValues applies an order's
 * stored values and then records the kind, trailing points and price as the baseline that IsDirty
 * and ClearValues use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Commands;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Domain.Models.Abstractions;


namespace FenvaRex.Mobile.Core.Options
{
    public class StopLossSelectableTransactionOption : SelectableTransactionLimitOption, IStopLossSelectableTransactionOption
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private decimal? _trailingPointsValue;
        private Dictionary<Enum, string> _stopLossTypes;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLossSelectableTransactionOption(TransactionMode mode, IMarket market, ICurrency pnlCurrency, IUserRepository userRepository,
                                                   IInterestingItemsRepository interestingItemsRepository,
                                                   ITransactionLimitOptionOrchestratorFactory orchestratorFactory, IStopLossValidatorFactory validatorFactory)
            : base("StopLoss", mode, market, pnlCurrency, userRepository, orchestratorFactory)
        {
            _interestingItemsRepository = interestingItemsRepository;
            SwitchStopLossTypeCommand = new MvxCommand<StopLossType>(SwitchStopLossType);
            // Both guaranteed flags copy the market's permission for guaranteed orders and stay
            // fixed after construction.
            IsGuaranteedStopAvailable = market.AllowGuaranteedOrders;
            IsGuaranteedTypeVisible = market.AllowGuaranteedOrders;
            _isGuaranteedForOverNightProductAvailable = market.AllowGuaranteedOrders;
            // Trailing stops are allowed only when the market's trailing stop conversion factor is
            // non-zero.
            AllowTrailingStop = market.TrailingStopConversionFactor != 0;
            DefaultPrecisionForTrailingStop = market.QuantityDecimalPlaces;
            // The factory gets a callback that returns this option rather than a copy of its
            // values, so each check reads the state current at that moment.
            Validator = validatorFactory.Create(mode, () => this);
        }

        public Dictionary<Enum, string> StopLossTypes
        {
            get => _stopLossTypes;
            [MethodImpl(MethodImplOptions.NoInlining)]private set
            {
                _stopLossTypes = value;
                OnPropertyChanged();
            }
        }
        private StopLossType _stopLossType;
        public StopLossType StopLossType
        {
            get => _stopLossType;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(_stopLossType==value)
                    return;
                _stopLossType = value;
                // Guaranteed is true only for the guaranteed kind and is set to false for the
                // others.
                Guaranteed = _stopLossType == StopLossType.Guaranteed;

                // Type selection turns on for the guaranteed and trailing kinds and off for
                // regular; SetInitialValues may override this afterwards.
                IsTypeSelectionActive = _stopLossType == StopLossType.Guaranteed||_stopLossType == StopLossType.Trailing;

                OnPropertyChanged();
                
                // Re-runs the base quantity handling with the new kind already in place.
                QuantityChanged();
                // Revalidation is requested here only when the market does not allow trailing
                // stops; the points and profit-or-loss setters use the same condition.
                if(!AllowTrailingStop)
                    ValidationUpdateRequired();
            }
        }

        /// <summary>
        /// Goes through the StopLossType setter, so picking the current kind does nothing.
        /// </summary>
        public IMvxCommand<StopLossType> SwitchStopLossTypeCommand { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public bool IsGuaranteedTypeVisible { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public bool IsGuaranteedStopAvailable { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public bool IsTrailingStop { [MethodImpl(MethodImplOptions.NoInlining)]get => StopLossType == StopLossType.Trailing; }
        public int DefaultPrecisionForTrailingStop { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        private decimal? _initialPointsForTrailingValue;
        private StopLossType _initialStopLossType;


        /// <summary>
        /// A trailing stop also needs its distance in points.
        /// </summary>
        public override bool IsFilledInProperly
        {
            // An unselected option, or one whose kind is not trailing, uses the base rule alone. A
            // null distance compares false with zero, so a selected trailing stop without points
            // counts as not filled in.
            [MethodImpl(MethodImplOptions.NoInlining)]get => base.IsFilledInProperly && (!IsSelected || !IsTrailingStop || PointsForTrailingValue > 0);
        }

        public bool AllowTrailingStop { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        private bool _isTypeSelectionActive;
        public bool IsTypeSelectionActive
        {
            get => _isTypeSelectionActive;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(_isTypeSelectionActive == value)
                    return;
                _isTypeSelectionActive = value;
                OnPropertyChanged();
            }
        }


        public decimal? PointsForTrailingValue
        {
            get => _trailingPointsValue;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _trailingPointsValue)
                    return;
                _trailingPointsValue = value;

                OnPropertyChanged();
                if(!AllowTrailingStop)
                    ValidationUpdateRequired();
            }
        }
        public override decimal? ProfitLossValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // Only the setter is overridden; an equal value returns early, so no revalidation
                // follows.
                if(value==base.ProfitLossValue)
                    return;

                base.ProfitLossValue = value;
                if(!AllowTrailingStop)
                    ValidationUpdateRequired();
            }
        }

        private readonly bool _isGuaranteedForOverNightProductAvailable;

        public override bool IsDirty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                // The baselines for points and kind come from SetInitialValues; before it runs
                // they are null and the enum's default value.
                return base.IsDirty || PointsForTrailingValue != _initialPointsForTrailingValue || StopLossType != _initialStopLossType;
            }
        }

        protected override string SourceOfError { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public decimal TrailingStopPrice { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ClearValues()
        {
            base.ClearValues();
            // The reset goes through the setter, which also clears Guaranteed and type selection;
            // the points then return to the baseline recorded by SetInitialValues.
            StopLossType = StopLossType.Regular;
            PointsForTrailingValue = _initialPointsForTrailingValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInitialValues(Direction direction, int? orderId, decimal? price, decimal? quantity, bool isSelected, StopLossType stopLossType, decimal? pointsForTrailingValue, bool isTypeSelectionActive)
        {
            Direction = direction;
            OrderId = orderId;

            PriceValue = price;
            Quantity = quantity;
            Selected = isSelected;

            // Without an order id the kind is forced to regular and the passed kind is ignored. A
            // null id with Trailing therefore ends up as Regular, and Regular also becomes the
            // baseline.
            if(OrderId == null)
                StopLossType = StopLossType.Regular;
            else
                StopLossType = stopLossType;

            PointsForTrailingValue = pointsForTrailingValue;
            // Applied after the kind, so the passed flag takes precedence over the value the
            // StopLossType setter derived.
            IsTypeSelectionActive = isTypeSelectionActive;

            // StopLossTypes is rebuilt on each call and raises its change.
            SetStopLossTypes();
            // The baselines are captured only after every setter above has run, so the kind,
            // points and price match their baselines right afterwards.
            _initialPointsForTrailingValue = PointsForTrailingValue;
            _initialStopLossType = StopLossType;
            InitialPriceValue = PriceValue;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetStopLossTypes()
        {
            // Each key is a StopLossType boxed as Enum, and each label comes from
            // LocalizationProvider.
            StopLossTypes = new Dictionary<Enum, string>
            {
                { StopLossType.Regular, LocalizationProvider["StopLossTypeRegularUpperCase"] },
                { StopLossType.Trailing, LocalizationProvider["StopLossTypeTrailingUpperCase"] },
                { StopLossType.Guaranteed, LocalizationProvider["StopLossTypeGuaranteedUpperCase"] }
            };

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SwitchStopLossType(StopLossType s)
        {
            StopLossType = s;
        }
    }
}
