/*
 * Drives the order-entry screen on top of the shared transaction base. It keeps an order price,
 * validates it, and mirrors the price into the options' HighStopGuaranteedAmountOption. When the
 * options report a Price change, the value is read back into OrderPrice. Market bid and offer
 * changes are pushed into the options, which then refreshes the amount label. Handlers are added
 * and removed in pairs: OptionChanged from ViewStart to ViewDestroy, and the option and market
 * PropertyChanged handlers from OnAttachEvents to OnDetachEvents. Prepare fills the options from a
 * trading signal when the transaction came from one.
 */
namespace FenvaRex.Mobile.Core.ViewModels
{
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using FenvaRex.Domain.Models;
	using FenvaRex.Domain.Models.Base;
	using FenvaRex.Domain.Models.Interfaces.Base;
	using FenvaRex.Domain.Validators;
	using FenvaRex.Mobile.Core.Attributes;
	using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
	using FenvaRex.Mobile.Core.EventArguments;
	using FenvaRex.Mobile.Core.Extensions;
	using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
	using FenvaRex.Mobile.Core.NavigationParams.Enums;
	using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
	using FenvaRex.Mobile.Core.Options;
	using FenvaRex.Mobile.Core.Options.Interfaces;
	using FenvaRex.Mobile.Core.PresentationObjects.Orders;
	using FenvaRex.Mobile.Core.Property;
	using FenvaRex.Mobile.Core.Services;
	using FenvaRex.Mobile.Core.ViewModels.Base;
	using FenvaRex.Mobile.Core.ViewModels.Interfaces;
	using FluentValidation.Results;
	using MvvmCross.Commands;
	using System.ComponentModel;

	public partial class OrderViewModel
		: TransactionViewModelBase,
		  IOrderViewModel
	{
		private readonly IOrderExpirationTypeOptionFactory _orderExpirationTypeOptionFactory;
		private readonly IPlaceOrderCommandBuilder _placeOrderCommandBuilder;
		private IMvxCommand? _placeOrderCommand;
		private decimal? _orderPrice;
		private IOrderExpirationTypeOption _expirationTypeOption;
		private ITransactionResultBase _transactionResult;
		private bool _isValid;

		public OrderViewModel(
			IPlaceOrderCommandBuilder placeOrderCommandBuilder,
			IOrderExpirationTypeOptionFactory orderExpirationTypeOptionFactory) : base()
		{
			_placeOrderCommandBuilder = placeOrderCommandBuilder;
			_orderExpirationTypeOptionFactory = orderExpirationTypeOptionFactory;

			QuantityErrorTappedCommand = new MvxAsyncCommand(OnQuantityErrorTapped);
		}

		/// <summary>
		/// Built on first read and then cached, so PlaceTransactionCommand always returns this same
		/// instance.
		/// </summary>
		public IMvxCommand? PlaceOrderCommand => _placeOrderCommand ?? (_placeOrderCommand = _placeOrderCommandBuilder.Build());

		/// <summary>
		/// The order validator's price error, an empty price's too.
		/// </summary>
		public string? OrderPriceError => ErrorService.TransactionStartPriceError(Errors);

		/// <summary>
		/// Trading also needs a price.
		/// </summary>
		public override bool CanTrade => Errors.Count == 0 && OrderPrice.HasValue;
		
		/// <summary>
		/// Validation runs again on each read, so CanTrade and OrderPriceError each trigger a fresh
		/// ValidateOrder call.
		/// </summary>
		public override IList<ValidationFailure> Errors => this.ValidateOrder();

		/// <summary>
		/// The setter only raises a change for OrderPriceError. A null value clears the stored
		/// price but leaves the option's value unchanged.
		/// </summary>
		[DecimalForceSetValue]
		public decimal? OrderPrice { get => _orderPrice; set => SetOrderPriceForOptions(value); }
		public IMvxAsyncCommand QuantityErrorTappedCommand { get; }

		public IOrderExpirationTypeOption ExpirationTypeOption { get => _expirationTypeOption; set => SetProperty(ref _expirationTypeOption, value); }

		public override IMvxCommand PlaceTransactionCommand => PlaceOrderCommand!;

		public override bool IsSimulationVisible => Options.IsSimulationAvailable;
		public int OrderId => 0;

		public ITransactionResultBase TransactionResult { set => SetProperty(ref _transactionResult, value); }

		public bool IsValid { set => SetProperty(ref _isValid, value); }

		public PortfolioScreen ResultsScreen => PortfolioScreen.Orders;

		/// <summary>
		/// A null value, or a missing Options, leaves the previous holder in place.
		/// </summary>
		public ITransactionResultBase AssociatedStopLimitHolder
		{
			set
			{
				if (Options != null && value != null)
				{
					Options.AssociatedStopLimitHolder = value;
				}
			}
		}


		public string AmountLabelText { get => Options.AmountLabelText; }

		protected override bool IsTransactionFromSignal => TransactionParameters?.Signal != null;


		public override void NotifyVolatileProperties()
		{
			RaisePropertyChanged(() => CanTrade);
			RaisePropertyChanged(() => AmountLabelText);
		}

		public override void Prepare(ITradeOrderPrepareParams parameter)
		{
			base.Prepare(parameter);
			// This runs after base.Prepare because it reads TransactionParameters and Options.
			FillDetailsFromSignalIfNeeded();
			RaisePropertyChanged(() => ResultsScreen);
			RaisePropertyChanged(() => OrderId);
		}

		public override void ViewDestroy(bool viewFinishing = true)
		{
			// This removes the handler added in ViewStart, so a destroyed view stops reacting to
			// quantity changes.
			Options.OptionChanged -= OptionsOnOptionChanged;
			base.ViewDestroy(viewFinishing);
		}

		public override void ViewStart()
		{
			base.ViewStart();
			Options.OptionChanged += OptionsOnOptionChanged;
		}

		public override void OnAttachEvents()
		{
			base.OnAttachEvents();
			Options.PropertyChanged += OptionOnPropertyChanged;
			Market.PropertyChanged += OnMarketPropertyChanged;
		}

		public override void OnDetachEvents()
		{
			Market.PropertyChanged -= OnMarketPropertyChanged;
			Options.PropertyChanged -= OptionOnPropertyChanged;

			base.OnDetachEvents();
		}

		/// <summary>
		/// The bid and offer are seeded from the market here. After that, OnMarketPropertyChanged
		/// keeps them current.
		/// </summary>
		protected override void InitializeAdditionalTransactionOptions()
		{
			Options.BidPrice = Market.Bid;
			Options.OfferPrice = Market.Offer;
			Options.ExpirationInfoText = _orderExpirationTypeOptionFactory.Build(TradeExpirationType.GoodTillDate).Text;
		}
		private void OptionsOnOptionChanged(object sender, OptionChangedEventArgs e)
		{
			if (e.Type == OptionChangedEventType.Quantity)
			{
				RaisePropertyChanged(() => AmountLabelText);
			}
		}

		private void OptionOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == TransactionOptionProperties.Price)
			{
				// The cast throws InvalidCastException if the option does not implement
				// ITransactionOption<decimal>.
				OrderPrice = ((ITransactionOption<decimal>)Options.HighStopGuaranteedAmountOption).Value;
			}
		}
		/// <summary>
		/// The two checks are separate, so each change refreshes only its own price. After either
		/// one, GoodAmountOption is recalculated and the label is refreshed.
		/// </summary>
		private void OnMarketPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == InstrumentPriceEntity.BidName)
			{
				Options.BidPrice = Market.Bid;
				Options.GoodAmountOption.Update();
				RaisePropertyChanged(() => AmountLabelText);
			}
			if (e.PropertyName == InstrumentPriceEntity.OfferName)
			{
				Options.OfferPrice = Market.Offer;
				Options.GoodAmountOption.Update();
				RaisePropertyChanged(() => AmountLabelText);
			}
		}

		/// <summary>
		/// For example, a value of 1.25 stores 1.25, sets the option value to 1.25, and re-raises
		/// the price error.
		/// </summary>
		private void SetOrderPriceForOptions(decimal? value)
		{
			_orderPrice = value;
			if (value != null)
			{
				Options.HighStopGuaranteedAmountOption.Value = (decimal)value;
			}
			RaisePropertyChanged(() => OrderPriceError);
		}

		private void FillDetailsFromSignalIfNeeded()
		{
			if (IsTransactionFromSignal && TransactionParameters.Signal != null)
			{
				TransactionParameters.Signal.MapToOrderOption(Options);
				// Going through the OrderPrice setter means a non-null price from the signal is
				// also written into HighStopGuaranteedAmountOption.
				OrderPrice = Options.GoodAmountOption.Price;
			}
		}
	}
}
