using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Extensions;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Extensions;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FluentValidation.Results;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
	/// <summary>
	/// Base logic for order's viewmodels
	/// </summary>
	public abstract partial class TransactionViewModelBase
		: ViewModelBase<ITradeOrderPrepareParams>
			, ITransactionViewModelBase
			, IResettableViewModel
			, IOrderStateHolder
			, ITransactionPropertiesWithStopLoss
			, ISimulationTradeValidationProperties
			, ITransactionLimitOptionsProperties
			, IAdvancedTicketStateHolder
			, ITransactionSourceProperties
			, ITradeSimulationFormattedValues
			, IDirtyStateOwner
			, IInjector<ITakeProfitTransactionOptionFactory>
			, IInjector<IStopLossTransactionOptionFactory>
			, IInjector<IHedgingTransactionOptionFactory>
			, IInjector<IToleranceTransactionOptionFactory>
			, IInjector<IMoneyFactory>
			, IInjector<IPreferredMarketQuantityService>
			, IInjector<IUserRepository>
			, IInjector<IClientPreferencesRepository>
			, IInjector<IInitializeTransactionSourceFromSignalAction>
			, IInjector<IAddSignalToFavouriteAction>
			, IInjector<IInitializeTransactionActionBase>
	{
		#region fields

		private const string ValueWhenSimulationFails = "-";
		protected IUserRepository UserRepository;
		protected ITakeProfitTransactionOptionFactory TakeProfitTransactionOptionFactory;
		protected IStopLossTransactionOptionFactory StopLossTransactionOptionFactory;

		private decimal? _quantity;
		private Direction _direction;
		private bool _isAdvancedTicket;
		private System.Collections.Generic.List<PresentationObjects.Abstraction.IBindableBase> _transactionOptionsCache;
		private IMoneyFactory _moneyFactory;
		private IHedgingTransactionOptionFactory _hedgingTransactionOptionFactory;
		private IToleranceTransactionOptionFactory _toleranceTransactionOptionFactory;
		private IPreferredMarketQuantityService _preferredMarketQuantityService;
		private bool _amountFocused;
		private decimal _oldDefaultQuantity;
		private IClientPreferencesRepository _clientPreferencesRepository;
		private IInitializeTransactionSourceFromSignalAction _initializeTransactionSourceFromSignalAction;
		private IAddSignalToFavouriteAction _addSignalToFavouriteAction;
		private IInitializeTransactionActionBase _initializeBaseTransactionAction;
		private State _state;
		private TradeTicketType _ticketType;
		private bool _isVisible;
		private bool _isPriceAdjusted;
		private string _source;
		private string _orderReference;
		private string _hint;
		private string _minimumMessage;
		private ITradeTicketViewModelBase _tradeTicket;
		private ISmartSignalPO _signal;

		#endregion


		/// <summary>
		/// Creates the collection of transaction options
		/// </summary>
		protected TransactionViewModelBase()
		{
			// Created in the constructor so TransactionOptions is never null, even before
			// injection or Prepare.
			TransactionOptions = new CiObservableCollection<PresentationObjects.Abstraction.IBindableBase>();
		}


		#region properties

		/// <summary>
		/// Abstract
		/// </summary>
		public abstract bool IsSimulationVisible { get; }


		/// <summary>
		/// Abstract
		/// </summary>
		public abstract bool CanTrade { get; }


		/// <summary>
		/// Abstract
		/// </summary>
		public abstract System.Collections.Generic.IList<ValidationFailure> Errors { get; }


		/// <summary>
		/// Abstract
		/// </summary>
		public abstract IMvxCommand PlaceTransactionCommand { get; }


		/// <summary>
		/// Amount of money user has to spend to place this transaction
		/// </summary>
		public Money LastAvailableToTradeValue { get; protected set; }


		/// <summary>
		/// Amount of money to deposit
		/// </summary>
		public Money RequiredMargin { get; private set; }


		/// <summary>
		/// Amount of money required to proceed with transaction (fromated). Bound to UI
		/// </summary>
		public string MarginRequiredFormatted { get; private set; }


		/// <summary>
		/// The value of 1 pip point. Used to set default values of trailing stop
		/// </summary>
		public string PipPointFormatted { get; private set; }


		/// <summary>
		/// Last available to trade amount (fromated). Bound to UI
		/// </summary>
		public string AvailableFormatted { get; protected set; }


		/// <summary>
		/// Title of MarginRequired field. Bound to UI
		/// </summary>
		public string MarginRequiredTitle => IsForexMarket ? GetText("TradeEntryStopLimit_MarginRequired_Label") : GetText("TradeEntryDaily_RequiredDeposit");

		
		/// <summary>
		/// Weather market is relevant to forex
		/// </summary>
		public bool IsForexMarket => Market.IsSpotFX;


		/// <summary>
		/// Current state of order
		/// </summary>
		public State State
		{
			get => _state;
			private set => SetProperty(ref _state, value);
		}


		/// <summary>
		/// Type of trade ticket used in tutorial
		/// </summary>
		public TradeTicketType TicketType
		{
			get => _ticketType;
			private set => SetProperty(ref _ticketType, value);
		}


		/// <summary>
		/// Number of decimal places of the quantity
		/// </summary>
		public int QuantityDecimalPlaces => Market.QuantityDecimalPlaces;


		/// <summary>
		/// Price precision of the market
		/// </summary>
		public int MarketPrecision => Market.PriceDecimalPlaces.GetValueOrDefault();


		/// <summary>
		/// Variable indicating if prefails should return some content
		/// </summary>
		public bool IsVisible
		{
			get => _isVisible;
			set
			{
				// Options are updated only when visibility actually changes.
				if (SetProperty(ref _isVisible, value))
				{
					SetVisibilityOfTransactionOptions(_isVisible);
				}
			}
		}


		/// <summary>
		/// Value representing if price has been adjusted or not
		/// </summary>
		public bool IsPriceAdjusted
		{
			get => _isPriceAdjusted;
			private set => SetProperty(ref _isPriceAdjusted, value);
		}


		/// <summary>
		/// Value representing if advanced ticket should be opened or not
		/// </summary>
		public bool IsAdvancedTicket
		{
			get => _isAdvancedTicket;
			set
			{
				SetProperty(ref _isAdvancedTicket, value);
				// Runs even when the value is unchanged. Every item in TransactionOptions must
				// implement IRefreshAfterOptionsChangedConsumer, or the cast throws.
				TransactionOptions.ForEach(o => ((IRefreshAfterOptionsChangedConsumer)o).IsAdvancedTicket = value);
			}
		}


		/// <summary>
		/// Direction type
		/// </summary>
		public Direction Direction
		{
			get => _direction;
			set
			{
				if (SetProperty(ref _direction, value))
				{
					SetDirectionForOptions(_direction);
					OnDirectionUpdated();
				}
			}
		}


		/// <summary>
		/// Quantity which should be transacted
		/// </summary>
		[DecimalForceSetValueAttribute()]
		public virtual decimal? Quantity
		{
			get => _quantity;
			set
			{
				// The new quantity reaches the options before derived properties are re-notified,
				// so those properties read the updated values.
				if (SetProperty(ref _quantity, value))
				{
					SetQuantityForOptions(_quantity);
					NotifyVolatileProperties();
				}
			}
		}


		/// <summary>
		/// Bool informing if ope transaction option of type hedge is selected
		/// </summary>
		public bool IsHedgeSelected => HedgingOption.IsSelected;


		/// <summary>
		/// Watchlist / position / list of signals ...
		/// </summary>
		public string Source
		{
			get => _source;
			set => _source = value;
		}


		/// <summary>
		/// Reference of order
		/// </summary>
		public string OrderReference
		{
			get => _orderReference;
			set => _orderReference = value;
		}


		/// <summary>
		/// Error related with quantity value
		/// </summary>
		public string QuantityError { get; }


		/// <summary>
		/// Hint to be set under quantity
		/// </summary>
		public string Hint
		{
			get => _hint;
			set => _hint = value;
		}


		/// <summary>
		/// Error or informative message to be set under quantity
		/// </summary>
		public string QuantityMessage { get; }


		/// <summary>
		/// Bool informing weather quantity is not valid
		/// </summary>
		public bool QuantityHasError { get; }


		/// <summary>
		/// String expressing minimum quantity value
		/// </summary>
		public string MinimumMessage
		{
			get => _minimumMessage;
			set => _minimumMessage = value;
		}


		/// <summary>
		/// Indicates if the amount field is focused
		/// </summary>
		public bool AmountFocused
		{
			set
			{
				// The margin is calculated before the new focus state is stored.
				CalculateMargin();
				_amountFocused = value;
			}
		}


		/// <summary>
		/// Observable collection of tranaction options
		/// </summary>
		public ICiObservableCollection<PresentationObjects.Abstraction.IBindableBase> TransactionOptions { get; }


		/// <summary>
		/// Concrete - corresponding market PO
		/// </summary>
		public IMarketPO MarketPO { get; private set; }


		/// <summary>
		/// Concrete - Just Market PO's Market
		/// </summary>
		public IMarket Market => MarketPO.Market;


		/// <summary>
		/// Concrete - Trade ticket view model
		/// </summary>
		public ITradeTicketViewModelBase TradeTicket
		{
			set => _tradeTicket = value;
		}


		/// <summary>
		/// Concrete - Signal po
		/// </summary>
		public ISmartSignalPO Signal
		{
			set => _signal = value;
		}


		/// <summary>
		/// Tolerance option
		/// </summary>
		public IToleranceSelectableTransactionOption ToleranceOption { get; private set; }

		/// <summary>
		/// Hedging option
		/// </summary>
		public IHedgingSelectableTransactionOption HedgingOption { get; private set; }

		/// <summary>
		/// Stop loss option
		/// </summary>
		public IStopLossSelectableTransactionOption StopLossOption { get; private set; }

		/// <summary>
		/// Take profit option
		/// </summary>
		public ITakeProfitSelectableTransactionOption TakeProfitOption { get; private set; }


		public bool IsDirty { get; }
		#endregion

		/// <summary>
		/// Both conditions must hold: the ticket is an AdvancedTradeTicketViewModel and the prepare
		/// parameters ask for the details.
		/// </summary>
		protected virtual bool ShouldFillDetailsFromSignal => _tradeTicket is TradeTicketViewModel && NavigationParameter.ShouldFillDetailsFromSignal;
		private bool ShouldAddSignalToFavourite => _signal != null;
		private bool ShouldFillTransactionSourceFromSignal => _signal != null;


		#region Methods

		/// <summary>
		/// Sets Simulation field according to Simulation value fetch failed
		/// </summary>
		public void SetSimulationPlaceholders()
		{
			// Shows "-" for available and margin while keeping the current pip value.
			SetFormattedSimulationValues(ValueWhenSimulationFails, ValueWhenSimulationFails, PipPointFormatted);
		}


		/// <summary>
		/// Sets Simulation's pipPoint field when simulation value fetch failed
		/// </summary>
		/// <param name="pipPointFormatted"></param>
		public void SetPipPointOnSimulationFail(string pipPointFormatted)
		{
			// Keeps the last available and margin texts and replaces only the pip value.
			SetFormattedSimulationValues(AvailableFormatted, MarginRequiredFormatted, pipPointFormatted);
		}


		/// <summary>
		/// Sets fields of simulation
		/// </summary>
		/// <param name="marginRequired"></param>
		/// <param name="pipPointFormatted"></param>
		/// <param name="adjustValue"></param>
		public void SetSimulationValues(Money marginRequired, string pipPointFormatted, decimal adjustValue = 0)
		{

			// The available amount is adjusted by adjustValue before formatting. Both amounts use
			// the user's currency format.
			SetFormattedSimulationValues(LastAvailableToTradeValue.Adjust(adjustValue).Format(UserOptions.CurrencyFormat), marginRequired.Format(UserOptions.CurrencyFormat), pipPointFormatted);
		}


		/// <summary>
		/// OnConnectionRestored
		/// </summary>
		public override async void OnConnectionRestored()
		{
			// Re-evaluates the hedge selection against this ticket after reconnecting; the user is
			// asked to confirm only when hedging is still selected afterwards. The method is async
			// void, so callers cannot await it or observe its exceptions.
			HedgingOption.CheckIfIsSelected(this);

			if (HedgingOption.IsSelected)
			{
				// The code after the dialog resumes on the calling thread.
				var confirmation = await Navigation.Navigate<HedgeCoinfirmationDialogViewModel, bool>();

				// A false result means the user declined the dialog; hedging is then turned off
				// and the rest of the ticket is left as it is.
				if (confirmation is false)
				{
					RestoreInitialHedgingOption();
				}
			}
		}


		/// <summary>
		/// Save some parameters from prepare params
		/// </summary>
		/// <param name="parameter"></param>
		public override void Prepare(ITradeOrderPrepareParams parameter)
		{
			base.Prepare(parameter);

			// The ticket must be stored here because ShouldFillDetailsFromSignal reads it later. A
			// null Signal turns off both signal-related steps.
			TradeTicket = parameter.TradeTicket;
			Signal = parameter.Signal;
		}


		/// <summary>
		/// Virtual
		/// </summary>
		public virtual void NotifyVolatileProperties()
		{
		}
		
		
		/// <summary>
		/// Attaches changed event of all options
		/// 1. Transaction's options
		/// 2. Profit/Loss's options
		/// 3. Hedging option
		/// 
		/// PAY ATTENTION: It must called after instances are created
		/// If you pass some options instances which are inherited from used Base type, don't forget to override this method to attach thoes events too
		/// </summary>
		public override void OnAttachEvents()
		{
			// The base events attach first, then the options. The options must already be created,
			// or the handlers attach to null or incomplete sets.
			base.OnAttachEvents();

			AttachTransactionOptionsEvents();

			AttachProfitLossOptionsEvents();

			AttachHedgingOptionEvents();
		}


		/// <summary>
		/// Detaches changed event of
		/// 
		/// 1. Transaction's options
		/// 2. Hedging option
		/// 3. Profit/Loss's options
		/// 
		/// You must call this method only after first are attached
		/// </summary>
		public override void OnDetachEvents()
		{
			// Detaches the same handlers that OnAttachEvents attached. Removing a handler that was
			// never added has no effect in C#.
			base.OnDetachEvents();

			// Only options that are in the collection at this moment are detached. An option added
			// after attach or removed before detach will not match.
			TransactionOptions.ForEach(o => o.PropertyChanged -= OnOptionChanged);
			
			DetachHedgingOptionEvents();

			DetachProfitLossOptionsEvents();
		}


		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(ITakeProfitTransactionOptionFactory service)
			=> TakeProfitTransactionOptionFactory = service;

		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(IStopLossTransactionOptionFactory service)
			=> StopLossTransactionOptionFactory = service;

		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(IHedgingTransactionOptionFactory service)
			=> _hedgingTransactionOptionFactory = service;

		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(IToleranceTransactionOptionFactory service)
			=> _toleranceTransactionOptionFactory = service;

		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(IMoneyFactory service) 
			=> _moneyFactory = service;

		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(IPreferredMarketQuantityService service) 
			=> _preferredMarketQuantityService = service;

		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(IUserRepository service)
			=> UserRepository = service;

		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(IClientPreferencesRepository service)
			=> _clientPreferencesRepository = service;

		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(IInitializeTransactionSourceFromSignalAction service)
			=> _initializeTransactionSourceFromSignalAction = service;

		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(IAddSignalToFavouriteAction service)
			=> _addSignalToFavouriteAction = service;

		/// <summary>
		/// Injects service
		/// </summary>
		/// <param name="service"></param>
		public void Inject(IInitializeTransactionActionBase service)
			=> _initializeBaseTransactionAction = service;


		private async Task<bool> GetIsMobileHedgingEnabled()
		{
			var preference = await _clientPreferencesRepository.GetToggleState(PreferenceKey.MobileOTCHedging).ConfigureAwait(false);
			// A missing preference counts as disabled.
			return preference?.Value == ToggleState.On;
		}

		
		/// <summary>
		/// Resets transaction options
		/// </summary>
		protected virtual void ResetTransactionOptions()
		{
			TransactionOptions.ForEach(o =>
			{
				o.SetToDefaults();
			});

			// An explicit amount from the prepare parameters wins. Otherwise the preferred
			// quantity for this market and currency is used.
			Quantity = NavigationParameter.Money.Amount ?? _preferredMarketQuantityService.Resolve(Market.Id, NavigationParameter.Money.Currency, UserOptions);
		}


		/// <summary>
		/// Called when direction is updated
		/// </summary>
		protected virtual void OnDirectionUpdated() { }


		/// <summary>
		/// Sets diraction for member options
		/// </summary>
		protected virtual void SetDirectionForOptions(Direction direction)
		{
			TakeProfitOption.Direction = direction;
			StopLossOption.Direction = direction;
		}


		/// <summary>
		/// Sets quantity for member options
		/// </summary>
		/// <param name="value"></param>
		protected virtual void SetQuantityForOptions(decimal? value)
		{
			TakeProfitOption.Quantity = value;
			StopLossOption.Quantity = value;
			HedgingOption.Quantity = value;
			// Options in the collection get the quantity too, not only the take-profit, stop-loss
			// and hedging options.
			TransactionOptions.ForEach(o => o.Quantity = value);
		}


		/// <summary>
		/// Sets visibility of transaction options
		/// </summary>
		/// <param name="visible"></param>
		private void SetVisibilityOfTransactionOptions(bool visible)
		{
			TransactionOptions.ForEach(o => o.IsDataVisible = visible);
		}


		/// <summary>
		/// Sets field for all simulation fields
		/// </summary>
		/// <param name="availableToTrade"></param>
		/// <param name="marginRequiredFormatted"></param>
		/// <param name="pipPointFormatted"></param>
		private void SetFormattedSimulationValues(string availableToTrade, string marginRequiredFormatted, string pipPointFormatted)
		{
			AvailableFormatted = availableToTrade;
			MarginRequiredFormatted = marginRequiredFormatted;
			PipPointFormatted = pipPointFormatted;
		}
		
		
		/// <summary>
		/// Updating transaction options after creation
		/// </summary>
		private void UpdateTransactionOptionsAfterCreation()
		{
			Quantity = NavigationParameter.Money.Amount ?? _preferredMarketQuantityService.Resolve(Market.Id, NavigationParameter.Money.Currency, UserOptions);

			// Remembers the starting quantity as the default baseline. When a currency is given,
			// the baseline is replaced by the preferred quantity for that currency.
			_oldDefaultQuantity = Quantity ?? NavigationParameter.Money.Amount ?? Quantity.Value;

			if (!string.IsNullOrEmpty(NavigationParameter.Money.Currency))
				_oldDefaultQuantity = _preferredMarketQuantityService.Resolve(Market.Id, NavigationParameter.Money.Currency, UserOptions);

			// Empty strings clear the available and margin texts; this is distinct from "-", which
			// marks a failed simulation. The current pip value is kept.
			SetFormattedSimulationValues(string.Empty, string.Empty, PipPointFormatted);
		}

		
		/// <summary>
		/// Refreshes items on transaction option changed
		/// </summary>
		private void RefreshItemsOnTransactionOptionChanged(object sender, string option)
		{
			// Only a change of the "Selected" field changes which option is chosen. Changes to
			// other fields still mark the ticket dirty in OnOptionChanged.
			if (option != "Selected")
				return;

			// Quantity is re-read only when the first transaction option or the hedging option
			// changes selection. If nothing is selected, or the selected option has no quantity,
			// the current Quantity is kept.
			if (sender == TransactionOptions[0] || sender == HedgingOption)
			{
				Quantity = (TransactionOptions.FirstOrDefault(o => (o as ISelectableTransactionOption).IsSelected) as ISelectableTransactionOption)?.Quantity ?? Quantity;
			}

			var bindableBase = sender as PresentationObjects.Abstraction.IBindableBase;

			// Deselecting an option leaves the other options as they are. Only a newly selected
			// option takes values from the cache and clears the others.
			if ((bindableBase as ISelectableTransactionOption).IsSelected)
			{
				// Copies the limit and stop prices from the first cached option into the newly
				// selected option, so switching between option types keeps the prices already
				// entered. This requires _transactionOptionsCache to hold at least one element.
				if (_transactionOptionsCache[0] is ISelectableTransactionLimitOption selectableTransactionLimitOption1 &&
				    sender is ISelectableTransactionLimitOption selectableTransactionLimitOption2)
				{
					selectableTransactionLimitOption2.LowerProfitLimitPrice =
						selectableTransactionLimitOption1.LowerProfitLimitPrice;
					selectableTransactionLimitOption2.LowerLossLimitPrice =
						selectableTransactionLimitOption1.LowerLossLimitPrice;
					selectableTransactionLimitOption2.StopLossPrice = selectableTransactionLimitOption1.StopLossPrice;

					// The trailing stop distance is copied only when both the sender and the
					// cached option support trailing stops.
					if(sender is ITrailingStopTransactionOption trailingStopTransactionOption1 && _transactionOptionsCache[0] is ITrailingStopTransactionOption trailingStopTransactionOption2)
						trailingStopTransactionOption1.TrailingStopDistance = trailingStopTransactionOption2.TrailingStopDistance;

				}

				// Keeps selection exclusive, so at most one transaction option is selected.
				// Clearing the others raises their "Selected" changes and re-enters this handler,
				// but they are now unselected and stop at the check above.
				TransactionOptions.Where(o => o != sender).ForEach(o => (o as ISelectableTransactionOption).IsSelected = false);
			}
		}


		/// <summary>
		/// Attaches transaction options events
		/// </summary>
		private void AttachTransactionOptionsEvents()
		{
			TransactionOptions.ForEach(o => o.PropertyChanged += OnOptionChanged);
		}


		/// <summary>
		/// Attaches profit/loss options events 
		/// </summary>
		private void AttachProfitLossOptionsEvents()
		{
			// Take-profit and stop-loss share the same handler, so their edits also refresh the
			// dirty state.
			TakeProfitOption.PropertyChanged += OnOptionChanged;
			StopLossOption.PropertyChanged += OnOptionChanged;
		}


		/// <summary>
		/// Detaches profit/loss options events
		/// </summary>
		private void DetachProfitLossOptionsEvents()
		{
			TakeProfitOption.PropertyChanged -= OnOptionChanged;
			StopLossOption.PropertyChanged -= OnOptionChanged;
		}


		/// <summary>
		/// Attaches hedging options events
		/// </summary>
		private void AttachHedgingOptionEvents()
		{
			// A ticket may have no hedging option, so attaching is skipped.
			if (HedgingOption == null)
				return;

			HedgingOption.PropertyChanged += OnOptionChanged;
		}


		/// <summary>
		/// Detachaes hedging options events
		/// </summary>
		private void DetachHedgingOptionEvents()
		{
			// Mirrors the null check in AttachHedgingOptionEvents.
			if (HedgingOption == null)
				return;

			HedgingOption.PropertyChanged -= OnOptionChanged;
		}

		
		/// <summary>
		/// On option changed, refreshes options and dirty state
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnOptionChanged(object sender, OptionChangedEventArgs e)
		{
			// Options are refreshed before the dirty state so that the dirty check sees the final
			// selection and quantity.
			RefreshItemsOnTransactionOptionChanged(sender, e.OptionName);

			DirtyStateService.RefreshDirty();
		}


		/// <summary>
		/// Restore hedging option if dialog alert on confirmation of hedging
		/// has been dismissed
		/// </summary>
		private void RestoreInitialHedgingOption()
		{
			// Only deselects hedging; quantity and the other options are left as they are.
			HedgingOption.IsSelected = false;
		}

		protected abstract bool IsTransactionFromSignal { get; }

		protected abstract ITakeProfitSelectableTransactionOption CreateTakeProfitOption();

		protected abstract IStopLossSelectableTransactionOption CreateStopLossOption();

		protected abstract void InitializeAdditionalTransactionOptions();
		#endregion

	}
}
