/*
 * Stores a stop or limit level in one of three forms (price, points or profit/loss) and rounds
 * each as it is stored: price and points by the market's rules, profit/loss by the profit/loss
 * currency. The constructor creates one orchestrator for this option. Subscribe, Unsubscribe and
 * Subscribed go through it, and quantity changes are reported to it. Validation runs through
 * ValidationUpdateRequired, which keeps the first error message and raises TriggerOptionChanged
 * only when the error text changes. SetInitialValues saves the rounded starting price, and
 * IsDirty, IsCancelSelected and IsUpdateSelected compare the current state with it and with
 * OrderId.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Validators;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Abstractions;
using FenvaRex.Mobile.Core.Factories.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Options.Abstractions
{
    public abstract partial class SelectableTransactionLimitOption : SelectableTransactionOption, ISelectableTransactionLimitOption
    {
        /// <summary>
        /// Shared base for the stop-loss and take-profit limits. A limit can be given as a price,
        /// in points or as a profit/loss amount, and each is rounded as it is stored.
        /// </summary>
        protected readonly ITransactionLimitOptionOrchestrator Orchestrator;
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// The currency used to round profit/loss values; the constructor also copies its symbol
        /// and decimal digits into read-only properties.
        /// </summary>
        private readonly ICurrency _pnlCurrency;
        /// <summary>
        /// The starting price that IsDirty compares with and ResetInitialValues restores. It is
        /// protected so the stop-loss subclass can take its own snapshot after its extra setters
        /// run.
        /// </summary>
        protected decimal? InitialPriceValue;
        private decimal? _pointsValue;
        private decimal? _priceValue;
        private decimal? _profitLossValue;
        private Direction _direction;
        private Direction _actualDirection;
        private decimal? _quantity;
        private int? _orderId;
        private IMarketPO _marketPO;
        /// <summary>
        /// A limit here is always good-till-cancelled with no expiry; neither this field nor the
        /// next has a setter.
        /// </summary>
        private readonly OrderApplicability _orderApplicability = OrderApplicability.GoodTillCancelled;
        private readonly System.DateTime? _expiryDataTime = null;
        private bool _guaranteed;
        private string _error;
        private readonly TransactionMode _mode;
        private decimal? _triggerLevel;
        private decimal? _offerPrice;
        private decimal? _bidPrice;
        private decimal? _knockoutUpDownCurrentPrice;
        private bool _isPriceSelected;
        private bool _isPointsSelected;
        private bool _isProfitLossSelected;
        private FluentValidation.IValidator _validator;
        private decimal? _orderPrice;
        private decimal? _knockoutLevel;

        /// <summary>
        /// Both market and pnlCurrency are read at once, so neither may be null. The subclass
        /// constructor sets Validator only after this base constructor returns, so no validation
        /// runs during construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SelectableTransactionLimitOption(string titleKey, TransactionMode mode, IMarket market, ICurrency pnlCurrency,
                                                   IUserRepository userRepository, ITransactionLimitOptionOrchestratorFactory orchestratorFactory)
            : base(titleKey)
        {
            _mode = mode;
            Market = market;
            _pnlCurrency = pnlCurrency;
            _userRepository = userRepository;
            CurrencySymbol = pnlCurrency.Symbol;
            PnLDecimalPlaces = pnlCurrency.DecimalDigits;
            // A market with no price precision is treated as having 0 decimal places.
            MarketPrecision = market.PriceDecimalPlaces ?? 0;
            PipPointDecimalPlaces = market.QuantityDecimalPlaces;
            // Price is the input mode selected at the start; points and profit/loss start
            // unselected.
            _isPriceSelected = true;
            // Created last, so the factory receives this option with market, currency and
            // precision already set.
            Orchestrator = orchestratorFactory.Create(this);
        }

        public string CurrencySymbol { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public Direction Direction
        {
            get => _direction;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _direction)
                    return;
                _direction = value;
                OnPropertyChanged();
            }
        }

        public Direction ActualDirection
        {
            get => _actualDirection;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _actualDirection)
                    return;
                _actualDirection = value;
                OnPropertyChanged();
            }
        }

        [DecimalForceSetValue]
        public decimal? Quantity
        {
            get => _quantity;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // A null quantity never takes the early return, so setting null again still raises
                // a change. The attribute on this property forces the value through.
                if(_quantity != null && _quantity == value)
                    return;
                _quantity = value;
                OnPropertyChanged();
            }
        }

        public int? OrderId
        {
            get => _orderId;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _orderId)
                    return;
                _orderId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// An option left unselected is always filled in; a selected one needs a price that its
        /// rule accepts.
        /// </summary>
        public virtual bool IsFilledInProperly
        {
            // && binds tighter than ||, so this reads as not selected, or both a price and no
            // error. For example, a selected option with price 1.25 and a null Error gives true,
            // while a selected option with no price gives false.
            [MethodImpl(MethodImplOptions.NoInlining)]get => !IsSelected || PriceValue.HasValue && string.IsNullOrEmpty(Error);
        }

        public IMarketPO MarketPO
        {
            get => _marketPO;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // MarketPO can be set only once; later sets are ignored while a value is held.
                if(_marketPO!=null)
                    return;
                _marketPO = value;
                OnPropertyChanged();
            }
        }

        public OrderApplicability OrderApplicability
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return _orderApplicability;
            }
        }

        public DateTime? ExpiryDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get => _expiryDataTime;
        }

		public bool Guaranteed
        {
            get => _guaranteed;
            [MethodImpl(MethodImplOptions.NoInlining)]protected set
            {
                if(value == _guaranteed)
                    return;
                _guaranteed = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The private setter raises no change; ValidationUpdateRequired raises the Error change
        /// itself after it assigns a new value.
        /// </summary>
        public string Error
        {
            get => _error;
            [MethodImpl(MethodImplOptions.NoInlining)]private set
            {
                _error = value;
            }
        }

        public TransactionMode Mode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return _mode;
            }
        }

        public int PipPointDecimalPlaces { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public int PnLDecimalPlaces { [MethodImpl(MethodImplOptions.NoInlining)]get; }

		public decimal? PriceValue
        {
            get => _priceValue;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _priceValue)
                    return;
                // Compared before rounding, so a raw value that rounds to the stored price still
                // raises a change. Needs Market to be set for any non-null value.
                _priceValue = !value.HasValue ? null : (decimal?)Market.RoundSpreadMarketPrice(value.Value);
                OnPropertyChanged();
            }
        }

        public decimal? PointsValue
        {
            get => _pointsValue;
            // Unlike ProfitLossValue, a new points value does not ask for validation.
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _pointsValue)
                    return;
                // Points are rounded with the market's size rounding, not its price rounding.
                _pointsValue = !value.HasValue ? null : (decimal?)Market.RoundSpreadMarketSize(value.Value);
                OnPropertyChanged();
            }
        }

        public virtual decimal? ProfitLossValue
        {
            get => _profitLossValue;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _profitLossValue)
                    return;
                // Rounded to the profit/loss currency's precision. Validation is requested before
                // the change is raised, so listeners see the updated state.
                _profitLossValue = !value.HasValue ? null : (decimal?)_pnlCurrency.RoundCurrency(value.Value);
                ValidationUpdateRequired();
                OnPropertyChanged();
            }
        }

        public int MarketPrecision { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public decimal? OpenPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // Only raises a change; the value given is not stored.
                OnPropertyChanged();
            }
        }

        public decimal? UnderlyingOpenPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                OnPropertyChanged();
            }
        }

        public decimal? KnockoutUpDownCurrentPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return _knockoutUpDownCurrentPrice;
            }
        }

        public decimal? OrderPrice
        {
            get => _orderPrice;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                _orderPrice = value;
                OnPropertyChanged();
            }
        }

        public decimal? KnockoutLevel
        {
            get => _knockoutLevel;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                _knockoutLevel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The three mode flags are separate booleans; setting one here does not clear the other
        /// two.
        /// </summary>
        public bool IsPriceSelected
        {
            get => _isPriceSelected;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _isPriceSelected)
                    return;
                _isPriceSelected = value;
                OnPropertyChanged();
                // Changing which input mode is selected asks for validation again, because the
                // active field decides which value is checked.
                ValidationUpdateRequired();
            }
        }

        public bool IsPointsSelected
        {
            get => _isPointsSelected;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _isPointsSelected)
                    return;
                _isPointsSelected = value;
                OnPropertyChanged();
                ValidationUpdateRequired();
            }
        }

        public bool IsProfitLossSelected
        {
            get => _isProfitLossSelected;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _isProfitLossSelected)
                    return;
                _isProfitLossSelected = value;
                OnPropertyChanged();
                ValidationUpdateRequired();
            }
        }

        public bool ToBeRemoved { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public bool ToBeCanceled { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Until a subclass assigns a validator, ValidationUpdateRequired returns at once and Error
        /// stays as it is.
        /// </summary>
        protected FluentValidation.IValidator Validator
        {
            get => _validator;
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                if(value == _validator)
                    return;
                _validator = value;
                // A new validator asks for validation straight away; setting the same instance
                // again does nothing.
                ValidationUpdateRequired();
            }
        }

        public bool Subscribed { [MethodImpl(MethodImplOptions.NoInlining)]get => Orchestrator.Subscribed; }

        /// <summary>
        /// Outside code that uses this option through IStopLimitProperties validates it only while
        /// it is selected.
        /// </summary>
        bool IStopLimitProperties.ShouldValidate => IsSelected;

        /// <summary>
        /// A price change counts only while the option is selected, so changing the price of an
        /// unselected option alone does not make it dirty.
        /// </summary>
        public override bool IsDirty => base.IsDirty || IsSelected && PriceValue != InitialPriceValue;

        /// <summary>
        /// True for an existing order (OrderId set) whose option has been unselected.
        /// </summary>
        public bool IsCancelSelected => OrderId != null && !IsSelected;

        /// <summary>
        /// IsDirty is virtual, so subclass additions such as the stop-loss type or trailing points
        /// also count toward an update.
        /// </summary>
        public bool IsUpdateSelected => OrderId != null && IsSelected && IsDirty;

        protected virtual string SourceOfError { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        /// <summary>
        /// Clears the values through their setters, so the profit/loss setter's validation request
        /// runs; Error is cleared after that request, whatever it set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ClearValues()
        {
            base.ClearValues();
            PriceValue = null;
            PointsValue = null;
            ProfitLossValue = null;
            Error = null;
            OnPropertyChanged(nameof(IsSelected));
        }

        /// <summary>
        /// Tells the orchestrator about the quantity as if it had changed, then validates again
        /// with the current values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh()
        {
            Orchestrator.RaiseSubjectOnPropertyChanged(nameof(Quantity));
            ValidationUpdateRequired();
        }

        /// <summary>
        /// Calls base.ClearValues instead of this class's override, so the price is not set to null
        /// first. Only the price goes back to its starting value; points and profit/loss are left
        /// as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetInitialValues()
        {
            base.ClearValues();
            PriceValue = InitialPriceValue;
            OnPropertyChanged(nameof(IsSelected));
            ValidationUpdateRequired();
        }

        /// <summary>
        /// Updates Error first, so the result reflects the latest rule check and not an earlier
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Validate()
        {
            ValidationUpdateRequired();
            return IsFilledInProperly;
        }

        /// <summary>
        /// Clears the price and the values worked out from it, leaving the selection as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearPriceValues()
        {
            PriceValue = null;
            PointsValue = null;
            ProfitLossValue = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe()
        {
            Orchestrator.Subscribe();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unsubscribe()
        {
            Orchestrator.Unsubscribe();
        }

        /// <summary>
        /// Direction, order id, price, quantity and selection are applied through their setters, so
        /// each raises its change and the price is rounded before the snapshot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInitialValues(Direction direction, int? orderId, decimal? price, decimal? quantity, bool isSelected)
        {
            Direction = direction;
            OrderId = orderId;
            PriceValue = price;
            Quantity = quantity;
            Selected = isSelected;
            // Taken from the property and not from the price argument, so the snapshot equals the
            // rounded stored price and a new option does not start dirty on its price.
            InitialPriceValue = PriceValue;
            ValidationUpdateRequired();
        }

        /// <summary>
        /// Runs the option's rule (none until its validator is set) and keeps its first message as
        /// the option's error; a changed error is passed on so the screen validates again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ValidationUpdateRequired()
        {
            if(Validator == null)
                return;
            var result = Validator.Validate(new ValidationContext<object>(this));
            var previousError = Error;
            // On failure only the first error is used; if its message is null, SourceOfError takes
            // its place.
            Error = result.IsValid ? null : result.Errors[0].ErrorMessage ?? SourceOfError;
            OnPropertyChanged(nameof(Error));
            OnPropertyChanged(nameof(IsFilledInProperly));
            if (Error != previousError)
                TriggerOptionChanged(nameof(Error));
        }

        /// <summary>
        /// Asks the orchestrator to work the calculated values out again for the current quantity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void QuantityChanged()
        {
            // The stop-loss subclass also calls this when its type changes, so values worked out
            // from the type are refreshed through the same path.
            Orchestrator.RaiseSubjectOnPropertyChanged(nameof(Quantity));
        }
    }
}
