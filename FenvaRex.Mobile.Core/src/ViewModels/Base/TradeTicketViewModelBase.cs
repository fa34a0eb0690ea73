using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Exceptions;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Validators.Transaction;
using FenvaRex.Mobile.Core.Commands.Dashboard;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Navigation;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dashboard;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FluentValidation;
using FluentValidation.Results;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Trade;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
	/// <summary>
	/// Base of the trade tickets (TradeTicketViewModel, MiniTradeTicketViewModel): the market, side,
	/// quantity and segment of the transaction and its simulated margin. It hosts the trade and order
	/// screens (TradeViewModel, OrderViewModel): a trade is placed by the trade screen's command (the
	/// trade action); a stop/limit order by the ticket. What follows a placed trade (the confirmation
	/// step) is each ticket's own choice (DecideTicketMode).
	/// </summary>
	public abstract class TradeTicketViewModelBase
		: ViewModelBase<ITransactionPrepareParams>
			, ITradeTicketViewModelBase
			, IOrderProperties
			, IInjector<ITradeRequestFactory>
			, IInjector<IOrderSimulationService>
			, IInjector<ITradeSimulationCalculator>
			, IInjector<IOpenPositionsPool>
			, IInjector<IActiveOrdersPool>
			, IInjector<IMarketsRepository>
			, IInjector<IOrdersRepository>
			, IInjector<ITradeViewModel>
			, IInjector<IOrderViewModel>
			, IInjector<IMarketPOFactory>
			, IInjector<ITransactionViewModelPrepareCommandBuilder>
			, IInjector<IInitializeAddFundsButtonOnTransactionCommandBuilder>
			, IInjector<ITradeTicketOnSuccessfulTransactionAction>
	{
		#region fields

		private const string ValueWhenSimulationFails = "-";
		private const int PositionWaitSteps = 100;
		private const int PositionWaitStepMs = 100;

		private ITradeRequestFactory _tradeRequestFactory;
		private IOrderSimulationService _orderSimulationService;
		private ITradeSimulationCalculator _tradeSimulationCalculator;
		private IOpenPositionsPool _openPositionsPool;
		private IActiveOrdersPool _activeOrdersPool;
		private IMarketsRepository _marketsRepository;
		private IOrdersRepository _ordersRepository;
		private IMarketPOFactory _marketPOFactory;
		private ITransactionViewModelPrepareCommandBuilder _transactionViewModelPrepareCommandBuilder;
		private IMvxAsyncCommand _initializeAddFundsButtonCommand;
		private ITradeTicketOnSuccessfulTransactionAction _tradeTicketOnSuccessfulTransactionAction;
		private bool _screensPrepared;

		private IMarket _market;
		private Direction _direction;
		private decimal? _quantity;
		private decimal? _orderPrice;
		private bool _isHedgeSelected;
		private TransactionGeneralType _transactionGeneralType;
		private ITradeSimulation _simulation;
		private string _marginRequiredFormatted;
		private IList<ValidationFailure> _errors = new List<ValidationFailure>();
		private bool _isUpToDate;
		private ITradeOrder _transactionResponse;
		private ITransactionResultBase _transactionResult;
		private object _confirmationStep;
		private AddFundsButtonPO _addButtonPO;
		private IMvxAsyncCommand _placeTransactionCommand;
		private IMvxAsyncCommand _simulateCommand;
		private Task _marketLoaded = Task.CompletedTask;

		#endregion

		#region properties

		public IMarket Market { get => _market; private set => SetProperty(ref _market, value); }

		public Direction Direction
		{
			get => _direction;
			set
			{
				if (!SetProperty(ref _direction, value))
					return;
				RaisePropertyChanged(nameof(TransactionType));
				foreach (var screen in Screens)
					screen.Direction = value;
			}
		}

		/// <summary>
		/// The quantity of the transaction; the hosted screens take it.
		/// </summary>
		public decimal? Quantity
		{
			get => _quantity;
			set
			{
				if (!SetProperty(ref _quantity, value))
					return;
				RaisePropertyChanged(nameof(TransactionUnitsDisplay));
				foreach (var screen in Screens)
					screen.Quantity = value;
			}
		}

		public ITradeViewModel TradeViewModel { get; private set; }

		public IOrderViewModel OrderViewModel { get; private set; }

		/// <summary>
		/// The trigger price of a stop/limit order; a trade has none.
		/// </summary>
		public decimal? OrderPrice
		{
			get => _orderPrice;
			set
			{
				if (SetProperty(ref _orderPrice, value) && OrderViewModel is ViewModels.OrderViewModel orderScreen)
					orderScreen.OrderPrice = value;
			}
		}

		public bool IsHedgeSelected { get => _isHedgeSelected; set => SetProperty(ref _isHedgeSelected, value); }

		/// <summary>
		/// Trade (filled at the market price) or Order (a stop/limit order at OrderPrice).
		/// </summary>
		public TransactionGeneralType TransactionGeneralType
		{
			get => _transactionGeneralType;
			set
			{
				if (SetProperty(ref _transactionGeneralType, value))
					RaisePropertyChanged(nameof(TransactionType));
			}
		}

		private bool IsOrder => TransactionGeneralType == TransactionGeneralType.Order;

		/// <summary>
		/// What the place button does (its text): buy or sell, as a trade or as an order.
		/// </summary>
		public TransactionType TransactionType => (Direction, IsOrder) switch
		{
			(Direction.Buy, false) => new TransactionType.BuyTrade(),
			(Direction.Sell, false) => new TransactionType.SellTrade(),
			(Direction.Buy, true) => new TransactionType.BuyOrder(),
			_ => new TransactionType.SellOrder()
		};

		/// <summary>
		/// The quantity with the market it is of, as the ticket shows it.
		/// </summary>
		public string TransactionUnitsDisplay => Quantity.HasValue && Market != null
			? $"{Quantity.Value.ToString($"N{Market.QuantityDecimalPlaces}")} {Market.Name}"
			: string.Empty;

		/// <summary>
		/// The position the last trade opened or added to.
		/// </summary>
		public ObservableValue<IPosition> PositionToMoveTo { get; } = new ObservableValue<IPosition>();

		/// <summary>
		/// The id of the last order placed.
		/// </summary>
		public ObservableValue<long?> OrderId { get; } = new ObservableValue<long?>();

		public ObservableValue<bool> ShowKnockoutViewModel { get; } = new ObservableValue<bool>();

		/// <summary>
		/// Set when the user goes on with a transaction the ticket warned about.
		/// </summary>
		public ObservableValue<bool> ForceProceedWithTransaction { get; } = new ObservableValue<bool>();

		public MarginHandling MarginHandling { get; } = new MarginHandling();

		public KnockoutPrices KnockoutPrices { get; } = new KnockoutPrices();

		/// <summary>
		/// The ticket warns (marks its values) when the simulation says the account cannot cover the
		/// margin, unless the margin is handled without marks.
		/// </summary>
		public bool AreExclamationMarksShown => _simulation != null && !_simulation.IsSuccessful && !MarginHandling.WithoutPriceExclamationMarks;

		/// <summary>
		/// True when the simulation shown is of the current market, side and quantity.
		/// </summary>
		public bool IsUpToDate { get => _isUpToDate; private set => SetProperty(ref _isUpToDate, value); }

		public bool ForceBackup { get; set; }

		public ITradeSimulation Simulation => _simulation;

		/// <summary>
		/// The margin the transaction needs, as the last simulation gave it.
		/// </summary>
		public Money? RequiredMargin => _simulation?.MarginRequired;

		public string MarginRequiredFormatted { get => _marginRequiredFormatted; private set => SetProperty(ref _marginRequiredFormatted, value); }

		public IList<ValidationFailure> Errors { get => _errors; private set => SetProperty(ref _errors, value); }

		/// <summary>
		/// The quantity's error: the trade screen's for a trade, the order screen's for an order.
		/// </summary>
		public string QuantityError => ((IsOrder ? OrderViewModel?.Errors : TradeViewModel?.Errors) ?? Errors)
			.FirstOrDefault(e => e.PropertyName == nameof(Quantity))?.ErrorMessage;

		/// <summary>
		/// The server's reply to the last transaction placed (the trade the trade action placed, or the order).
		/// </summary>
		public ITradeOrder TransactionResponse { get => _transactionResponse; set => SetProperty(ref _transactionResponse, value); }

		/// <summary>
		/// The step that follows the last placed trade (its confirmation parameters).
		/// </summary>
		public object ConfirmationStep { get => _confirmationStep; private set => SetProperty(ref _confirmationStep, value); }

		public AddFundsButtonPO AddButtonPO { get => _addButtonPO; set => SetProperty(ref _addButtonPO, value); }

		public IMvxAsyncCommand PlaceTransactionCommand => _placeTransactionCommand ??= new MvxAsyncCommand(PlaceTransactionAsync);

		public IMvxAsyncCommand SimulateCommand => _simulateCommand ??= new MvxAsyncCommand(SimulateAsync);

		public IMvxAsyncCommand ChangeKnockoutMarketCommand { get; protected set; }

		#endregion

		#region Methods

		public void Inject(ITradeRequestFactory service) => _tradeRequestFactory = service;


		public void Inject(IOrderSimulationService service) => _orderSimulationService = service;

		public void Inject(ITradeSimulationCalculator service) => _tradeSimulationCalculator = service;

		public void Inject(IOpenPositionsPool service) => _openPositionsPool = service;

		public void Inject(ITradeTicketOnSuccessfulTransactionAction service) => _tradeTicketOnSuccessfulTransactionAction = service;

		public void Inject(IActiveOrdersPool service) => _activeOrdersPool = service;

		public void Inject(IMarketsRepository service) => _marketsRepository = service;

		public void Inject(IOrdersRepository service) => _ordersRepository = service;

		public void Inject(ITradeViewModel service) => TradeViewModel = service;

		public void Inject(IOrderViewModel service) => OrderViewModel = service;

		public void Inject(IMarketPOFactory service) => _marketPOFactory = service;

		public void Inject(ITransactionViewModelPrepareCommandBuilder service) => _transactionViewModelPrepareCommandBuilder = service;

		/// <summary>
		/// The ticket's add-funds button is set up as the ticket opens.
		/// </summary>
		public void Inject(IInitializeAddFundsButtonOnTransactionCommandBuilder service) =>
			_initializeAddFundsButtonCommand = service.AttachDataContext(this).AttachActionSource(ActionSource.Intent).BuildCommand();

		/// <summary>
		/// Opens on the market, side and segment asked for, with the quantity asked for.
		/// </summary>
		public override void Prepare(ITransactionPrepareParams parameter)
		{
			base.Prepare(parameter);

			Market = parameter.Market;
			Direction = parameter.Direction;
			TransactionGeneralType = parameter.TransactionGeneralType == TransactionGeneralType.Order ? TransactionGeneralType.Order : TransactionGeneralType.Trade;
			Quantity = parameter.Quantity?.Value;
			OrderPrice = parameter.Order?.GetPrice();
		}

		/// <summary>
		/// The ticket trades on the market's full information (its sizes and margin), which a list's
		/// market may not carry; without a quantity asked for it starts at the market's minimum. The
		/// hosted screens are prepared on the market with the ticket's quantity, then (a knockout market's ticket)
		/// the knockout part.
		/// </summary>
		protected override Task InitializeViewModel() => _marketLoaded = LoadMarketAsync();

		private async Task LoadMarketAsync()
		{
			await base.InitializeViewModel();

			Market = await _marketsRepository.GetMarketById(Market.Id);
			Quantity ??= Market.WebMinSize;

			var marketPO = await _marketPOFactory.Create(Market.Id);
			// The ticket loads as it shows: the screens' market follows its live prices from the start.
			marketPO.Subscribe();
			_screensPrepared = true;
			foreach (var screen in Screens)
			{
				screen.AttachMarket(marketPO);
				screen.Prepare(new TradeOrderPrepareParams(NavigationParameter, this, marketPO, Quantity));
				await screen.Initialize();
				screen.Direction = Direction;
			}
			if (OrderViewModel is ViewModels.OrderViewModel orderScreen)
				orderScreen.OrderPrice = OrderPrice;
			await _transactionViewModelPrepareCommandBuilder.Get(this).ExecuteAsync(Market);
			await (_initializeAddFundsButtonCommand?.ExecuteAsync() ?? Task.CompletedTask);
		}

		/// <summary>
		/// The ticket moves to another market (a knockout market's paired one): the ticket and its screens trade on it and follow its
		/// live prices, the market they leave no longer.
		/// </summary>
		public void AttachMarket(IMarketPO marketPO)
		{
			Market = marketPO.Market;
			foreach (var screen in Screens)
			{
				screen.MarketPO?.Unsubscribe();
				screen.AttachMarket(marketPO);
			}
			marketPO.Subscribe();
		}

		/// <summary>
		/// The hosted screens, once they are built on the market (before that they take the ticket's values as they are prepared).
		/// </summary>
		private IEnumerable<TransactionViewModelBase> Screens => _screensPrepared
			? new object[] { TradeViewModel, OrderViewModel }.OfType<TransactionViewModelBase>()
			: Enumerable.Empty<TransactionViewModelBase>();

		/// <summary>
		/// The margin is simulated as the ticket shows; a ticket that follows its own changes
		/// subscribes OnPropertyChanging.
		/// </summary>
		public override void ViewStart()
		{
			base.ViewStart();
			RefreshData();
		}

		/// <summary>
		/// The market the hosted screens trade on follows its live prices while the ticket shows, as the order
		/// details' market does.
		/// </summary>
		public override void OnAttachEvents()
		{
			base.OnAttachEvents();
			foreach (var screen in Screens)
				screen.MarketPO?.Subscribe();
		}

		public override void OnDetachEvents()
		{
			base.OnDetachEvents();
			foreach (var screen in Screens)
				screen.MarketPO?.Unsubscribe();
		}

		/// <summary>
		/// What follows a placed trade: each ticket pushes its own confirmation step.
		/// </summary>
		public abstract void DecideTicketMode();

		/// <summary>
		/// Simulates the transaction again; the task is not awaited.
		/// </summary>
		public void RefreshData() => _ = SimulateAsync();

		/// <summary>
		/// A knockout level or price was picked: the values that depend on it (the simulation) are
		/// computed again.
		/// </summary>
		public Task RefreshPropertiesDependentOnSelectedPriceAndStopLevelAsync(int? selectedLevelId)
		{
			KnockoutPrices.SelectedLevelId = selectedLevelId == PriceExclamationMarksSupport.UndefinedId ? null : selectedLevelId;
			return SimulateAsync();
		}

		/// <summary>
		/// The warning marks follow whether the knockout levels are shown.
		/// </summary>
		protected void LevelsShownPropertyChanged()
		{
			RaisePropertyChanged(nameof(AreExclamationMarksShown));
		}

		/// <summary>
		/// A change of the market, side, quantity or segment makes the simulation shown stale.
		/// </summary>
		protected virtual void OnPropertyChanging(object sender, PropertyChangingEventArgs e)
		{
			if (e.PropertyName is nameof(Market) or nameof(Direction) or nameof(Quantity) or nameof(TransactionGeneralType))
				IsUpToDate = false;
		}

		/// <summary>
		/// The result of the last placed trade: a knockout result when the knockout levels are shown.
		/// </summary>
		protected ITransactionResultBase GetPositionPlacementResult() => _transactionResult;

		/// <summary>
		/// Pushes the confirmation step built from the placed trade: the ticket's on-successful-transaction
		/// action opens its confirmation on the position it opened (the full ticket's trade confirmation,
		/// the mini ticket's mini confirmation).
		/// </summary>
		protected async Task<bool> PushConfirmationStepAsync<TParams>(Func<TParams> createParams)
		{
			ConfirmationStep = createParams();
			if (ConfirmationStep is TradeConfirmationPrepareParams step
				&& PositionToMoveTo.Value is { } position)
			{
				var options = TradeViewModel as TransactionViewModelBase;
				await _tradeTicketOnSuccessfulTransactionAction.AttachDataContext(this).ExecuteGuarded(new SuccessfulTransactionResponse(
					step.TradeOrderResponse, position.Market, OrderType.TradeOrder, Direction, step.FromAdvancedTicked, State.Open,
					options?.TakeProfitOption?.IsSelected == true, options?.StopLossOption?.IsSelected == true, Quantity));
			}
			return true;
		}

		/// <summary>
		/// Pushes the preview step (the placed trade to review) shown before the confirmation when
		/// the ticket warned.
		/// </summary>
		protected Task<bool> PrepareConfirmationStepAsync<TParams>() where TParams : ConfirmationPreviewPrepareParams, new() =>
			PushConfirmationStepAsync(() => new TParams { TransactionResult = (TradeTransactionResult)GetPositionPlacementResult() });

		protected Task<bool> PrepareKnockoutConfirmationStepAsync<TParams>() where TParams : KnockoutConfirmationPreviewPrepareParams, new() =>
			PrepareConfirmationStepAsync<TParams>();

		/// <summary>
		/// Simulates the trade on the server and shows the margin it needs; "-" when it cannot be
		/// simulated, none with no size. A refusal of the values placed before is no error of those simulated;
		/// one given while it runs stays. A market whose kind no trading account of the client account trades is
		/// refused (false): its reason is the ticket's error.
		/// </summary>
		private async Task<bool> SimulateAsync()
		{
			await _marketLoaded;
			if (Market != null && !Quantity.HasValue)
			{
				_simulation = null;
				MarginRequiredFormatted = null;
				RaisePropertyChanged(nameof(RequiredMargin));
			}
			if (Market == null || !Quantity.HasValue)
				return true;

			var (market, direction, quantity, errors) = (Market, Direction, Quantity, Errors);
			var request = _tradeRequestFactory.Create(market, direction, quantity.Value, PositionMethod, null, null, null, false);
			ISimulateTradeOrderResponse response;
			try
			{
				response = await _orderSimulationService.SimulateTrade(request);
			}
			catch (CriticalException refusal)
			{
				MarginRequiredFormatted = ValueWhenSimulationFails;
				Errors = new List<ValidationFailure> { new ValidationFailure(nameof(TransactionResponse), refusal.Message) };
				return false;
			}
			// A simulation of values changed meanwhile is stale: the simulation of the new ones follows.
			if ((market, direction, quantity) != (Market, Direction, Quantity))
				return true;

			_simulation = response == null ? null : _tradeSimulationCalculator.Calculate(quantity, direction, market, response);

			MarginRequiredFormatted = _simulation?.MarginRequired.FormattedWithCurrency ?? ValueWhenSimulationFails;
			IsUpToDate = true;
			if (Errors == errors)
				Errors = new List<ValidationFailure>();
			RaisePropertyChanged(nameof(RequiredMargin));
			RaisePropertyChanged(nameof(AreExclamationMarksShown));
			return true;
		}

		/// <summary>
		/// Runs the order screen's place command (the create order action), or the trade screen's (the trade action). The trade
		/// action hands the placed trade on as the confirmation's parameters; the ticket waits for its
		/// position to reach the pool, then decides its next step.
		/// </summary>
		private async Task PlaceTransactionAsync()
		{
			await _marketLoaded;
			if (IsOrder)
			{
				OrderViewModel.TradeOrderResponse = null;
				await ExecuteAsync(OrderViewModel.PlaceTransactionCommand);
				RaisePropertyChanged(nameof(QuantityError));
				TransactionResponse = OrderViewModel.TradeOrderResponse;
				if (TransactionResponse != null && !IsRefused(TransactionResponse))
				{
					OrderId.Value = TransactionResponse.OrderId;
					if (await WaitForOrderAsync(TransactionResponse.OrderId) is { } order)
						await OnOrderPlacedAsync(order);
				}
				return;
			}

			// The warnings the next step follows are those of the values placed.
			if (!IsUpToDate && !await SimulateAsync())
				return;

			// Unhedged, the trade first closes the market's positions of the other side: the one the server answers with is awaited as the trade left it.
			var netted = IsHedgeSelected ? new List<IPosition>() : await _openPositionsPool.GetOpenPositionsForMarket(Market.Id);
			TransactionConfirmationPrepareParams<IPosition> placed = null;
			var token = Messenger.Subscribe<RequestNavigation>(message =>
				placed ??= message.TransactionConfirmationPrepareParams as TransactionConfirmationPrepareParams<IPosition>, MvxReference.Strong);
			try
			{
				await ExecuteAsync(TradeViewModel.PlaceTransactionCommand);
			}
			finally
			{
				token.Dispose();
			}
			RaisePropertyChanged(nameof(QuantityError));
			if (placed == null || IsRefused(placed.TradeOrderResponse))
				return;

			TransactionResponse = placed.TradeOrderResponse;
			var position = await WaitForPositionAsync(TransactionResponse.OrderId, netted.FirstOrDefault(p => p.OrderId == TransactionResponse.OrderId && p.Direction != Direction));
			if (position == null)
				return;

			_transactionResult = ShowKnockoutViewModel.Value
				? new KnockoutTransactionResult(position, TransactionResponse)
				: new TradeTransactionResult(position, TransactionResponse);
			PositionToMoveTo.Value = position;
			DecideTicketMode();
		}

		/// <summary>
		/// An order placed from the full ticket opens its order confirmation, one placed from the
		/// mini ticket its mini confirmation.
		/// </summary>
		protected virtual Task OnOrderPlacedAsync(IOrder order)
		{
			var confirmation = new TransactionConfirmationPrepareParams<IOrder>(this is not MiniTradeTicketViewModel, order.Market, order, order.Direction, TransactionResponse, order.Quantity?.Value);
			if (this is MiniTradeTicketViewModel miniTicket)
			{
				miniTicket.CreateConfirmationViewModel<OrderMiniConfirmationViewModel, IOrder>(confirmation);
				return Task.CompletedTask;
			}

			return NavigationService.Navigate<OrderConfirmationViewModel, ITradeConfirmationPrepareParams<IOrder>>(confirmation);
		}

		/// <summary>
		/// The order placed reaches the active orders' pool on its stream. One that filled at once is never listed there: its
		/// position reaches the positions' pool (under the order's id, as a trade's), and the filled order is read from the server.
		/// </summary>
		private async Task<IOrder> WaitForOrderAsync(long orderId)
		{
			for (var i = 0; _activeOrdersPool != null && i < PositionWaitSteps; i++)
			{
				var order = await _activeOrdersPool.GetOrder((int)orderId);
				if (order != null)
					return order;
				if (await _openPositionsPool.GetPosition(orderId) != null)
					return await _ordersRepository.GetOrder((int)orderId);
				await Task.Delay(PositionWaitStepMs);
			}

			return null;
		}

		private static Task ExecuteAsync(IMvxCommand command)
		{
			if (command is IMvxAsyncCommand asyncCommand)
				return asyncCommand.ExecuteAsync();

			command.Execute();
			return Task.CompletedTask;
		}

		/// <summary>
		/// A transaction the server refused has no order: its reason is the ticket's error.
		/// </summary>
		private bool IsRefused(ITradeOrder response)
		{
			if (response.OrderId != 0)
				return false;

			Errors = new List<ValidationFailure> { new ValidationFailure(nameof(TransactionResponse), response.ErrorMessage) };
			return true;
		}

		/// <summary>
		/// The position a trade opened reaches the pool on its stream; one it reduced is read again from the pool once the stream
		/// has replaced it, one it closed fully is the position as it stood.
		/// </summary>
		private async Task<IPosition> WaitForPositionAsync(long orderId, IPosition reduced = null)
		{
			for (var i = 0; i < PositionWaitSteps; i++)
			{
				var position = await _openPositionsPool.GetPosition(orderId);
				if (position != reduced)
					return position ?? reduced;
				await Task.Delay(PositionWaitStepMs);
			}

			return null;
		}

		private PositionMethod PositionMethod => IsHedgeSelected ? PositionMethod.LongAndShort : PositionMethod.LongOrShortOnly;

		#endregion
	}
}
