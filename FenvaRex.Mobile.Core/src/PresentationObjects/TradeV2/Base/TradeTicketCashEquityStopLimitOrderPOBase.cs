/*
 * Adds price, expiry and validation to cash-equity stop and stop-limit order types. Whenever
 * price, quantity or expiry inputs change, the private Validate method runs the injected validator
 * on this object as IStopLimitCashEquityProperties. It then stores the resulting errors and raises
 * change notifications for the quantity, price and expiry error texts, so views re-read them.
 * Changes made directly on the expiration option also reach Validate through
 * OrderExpirationTypeOptionOnPropertyChanged. Dispose detaches that handler. Initialize sets both
 * decimal-place limits and is separate from construction.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.Extensions;

    using Actions.ActionsParameters.TradeV2;
    using Actions.TradeV2.Interfaces;

    using Attributes;


    using Domain.Enums;
    using Domain.Exceptions;
    using Domain.Interfaces.Validators;
    using Domain.Models;
    using Domain.Models.Interfaces;

    using Factories.Transactions.Interfaces;

    using FluentValidation;

    using Interfaces;

    using MvvmCross.Commands;


    using Options;
    using Options.Interfaces;


    using Plugin.Fingerprint.Abstractions;

    using MvvmCross.Logging;
    using MvvmCross.ViewModels;

    using Services.Translations.Interfaces;

    public abstract partial class TradeTicketCashEquityStopLimitOrderPOBase : TradeTicketCashEquityOrderTypePOBase, ITradeTicketCashEquityStopLimitOrderPOBase, IStopLimitCashEquityProperties,
                                                                      ISimulatableOrder, IDisposable
    {
        /// <summary>
        /// Number of days added to the current UTC time to give the default good-till date when the
        /// ticket is reset after a chart cancellation.
        /// </summary>
        private const int DefaultExpiryPeriod = 30;

        private readonly IPlaceStopLimitOrderV2Action _placeStopLimitOrderV2Action;
        private readonly IUpdateStopLimitOrderV2Action _updateStopLimitOrderV2Action;
        private readonly ICancelStopLimitOrderV2Action _cancelStopLimitOrderV2Action;
        private readonly IValidator _validator;
        private readonly IRequestV2SimulationStopLimitOrderAction _requestV2SimulationStopLimitOrderAction;
        private readonly ICashEquityOrderSummaryV2Factory _orderSummaryFactory;

        private decimal? _price;
        /// <summary>
        /// Set to true by the Quantity setter when the quantity moves to 0 or 1 from a different
        /// value.
        /// </summary>
        private bool _isWaitingForOrderSummaryUpdate;

        private int _priceDecimalPlaces;

        private readonly IOrderExpirationTypeOption _orderExpirationTypeOption;

        /// <summary>
        ///     Number of decimal places price can have
        /// </summary>
        public int PriceDecimalPlaces
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _priceDecimalPlaces;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => SetAutoNotifyingBackingFieldProperty(ref _priceDecimalPlaces, value);
        }

        [DecimalForceSetValue]
        public decimal? Price
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._price;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The value is stored before validation, so the validator sees the new price.
                SetBindableBackingFieldProperty(ref this._price, value);
                Validate();
            }
        }

        public string PriceError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ValidationErrors.GetMessage(nameof(Price));
        }

        public string OrderExpirationTypeOptionError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ValidationErrors.GetMessage(nameof(OrderExpirationTypeOption));
        }

        public IOrderExpirationTypeOption OrderExpirationTypeOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderExpirationTypeOption;
        }

        public override decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Example: going from 5 to 1 sets the flag, and going from null to 0 sets it too.
                // Setting 1 again when the quantity is already 1 leaves the flag unchanged.
                if ((value == decimal.One || value == decimal.Zero) && base.Quantity != value)
                {
                    _isWaitingForOrderSummaryUpdate = true;
                }

                // The base setter stores the value before Validate runs, so the validator reads
                // the new quantity.
                base.Quantity = value;
                Validate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ResetDataAfterCancellingFromChart()
        {
            base.ResetDataAfterCancellingFromChart();

            // Going through the property re-runs validation and may set the order-summary wait
            // flag if the quantity was not already 1.
            Quantity = 1;

            // Example: at 22:00 UTC, 30 days are added and .Date keeps only midnight of that later
            // day, so the expiry has no time part.
            var dateTime = DateTime.UtcNow.AddDays(DefaultExpiryPeriod);
            OrderExpirationTypeOption.SetExpirationDateTime(dateTime.Date);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateOrderExpirationTypeOption(OrderApplicability expiryType, DateTime? expiryDateTimeUtc)
        {
            // The calendar is visible only for GoodTillDate. Every other applicability hides it.
            OrderExpirationTypeOption.IsOrderExpirationCalendarVisible = expiryType == OrderApplicability.GoodTillDate;

            // The supplied date is applied only for GoodTillDate. For other types, the option
            // keeps whatever date it already held.
            if (OrderExpirationTypeOption.IsOrderExpirationCalendarVisible)
            {
                OrderExpirationTypeOption.SetExpirationDateTime(expiryDateTimeUtc);
            }

            // Runs even when the option raised no change, so the expiry error text is always
            // refreshed after this call.
            Validate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize(int priceDecimalPlaces, int quantityDecimalPlaces)
        {
            // Both setters notify, so bindings and the quantity hint pick up the new limits.
            PriceDecimalPlaces = priceDecimalPlaces;
            QuantityDecimalPlaces = quantityDecimalPlaces;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            // A call from a finalizer (disposing false) does nothing; the handler is only detached
            // on an explicit Dispose.
            if (!disposing)
            {
                return;
            }

            OrderExpirationTypeOption.PropertyChanged -= this.OrderExpirationTypeOptionOnPropertyChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Validate()
        {
            // Keeps the full error list. PriceError and OrderExpirationTypeOptionError look up
            // their messages in it when read.
            ValidationErrors = _validator.Validate(new ValidationContext<IStopLimitCashEquityProperties>(this)).Errors;
            // Must come before the notifications below, because QuantityError returns this field
            // rather than querying the errors itself.
            quantityErrorMessage = ValidationErrors.GetMessage(nameof(Quantity));
            RaisePropertyChanged(nameof(QuantityError));
            RaisePropertyChanged(nameof(PriceError));
            RaisePropertyChanged(nameof(OrderExpirationTypeOptionError));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OrderExpirationTypeOptionOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the expiration option, such as its date or calendar
            // visibility, triggers a full revalidation.
            Validate();
        }
    }
}
