namespace FenvaRex.Mobile.Core.ViewModels
{
	using System.Linq;
	using System.Threading;
	using FenvaRex.Domain.Enums;
	using FenvaRex.Domain.Interfaces.Validators;
	using FenvaRex.Domain.Models.Interfaces;
	using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
	using System.Threading.Tasks;
	using FenvaRex.Domain.Models.Interfaces.Base;
	using FenvaRex.Mobile.Core.Enums;
	using FenvaRex.Mobile.Core.Extensions;
	using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
	using FenvaRex.Mobile.Core.Options;
	using FenvaRex.Mobile.Core.Options.Interfaces;
	using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;

	/// <summary>
	/// The members of the order screen that OrderViewModel.cs calls and does not hold.
	/// </summary>
	public partial class OrderViewModel
	{
		/// <summary>
		/// The order's price, amount and expiry as the ticket shows them.
		/// </summary>
		public OrderTransactionOptions Options { get; } = new OrderTransactionOptions();

		/// <summary>
		/// What the ticket handed the screen.
		/// </summary>
		private ITradeOrderPrepareParams TransactionParameters => NavigationParameter;

		/// <summary>
		/// The order's place command runs on this screen; then the screen is built on its market, a new
		/// order good till cancelled.
		/// </summary>
		protected override async Task InitializeViewModel()
		{
			_placeOrderCommandBuilder.AttachActionSource(ActionSource).AttachDataContext(this);
			await base.InitializeViewModel();
			ExpirationTypeOption ??= _orderExpirationTypeOptionFactory.CreateWithCancelledAndTimeOptions(OrderApplicability.GoodTillCancelled,
				"GoodTillCanceledOrTime", null, true, Market.IsDMA);
		}

		public IOrderProperties OrderProperties => this;

		/// <summary>
		/// The ticket's order screen places new orders.
		/// </summary>
		public ActionSource ActionSource => ActionSource.Create;

		public OrderType? Category => OrderType.StopLimitOrder;

		public TriggerLevelCalculationType? TriggerType => null;

		public decimal? Level => OrderPrice;

		public ITradeOrder TradeOrderResponse { get; set; }

		public bool HasLastUpdateException { get; set; }

		/// <summary>
		/// The order's fields are read again for its state.
		/// </summary>
		public Task LoadDmaStateSpecificFieldVisibilityConfigurationAsync(CancellationToken cancellationToken) => Refresh();

		private Task OnQuantityErrorTapped()
		{
			var error = Errors.FirstOrDefault(e => e.PropertyName == nameof(Quantity))?.ErrorMessage;
			if (error != null)
				NavigationService.ShowSnack(error);
			return Task.CompletedTask;
		}

		ITransactionResultBase ITransactionConfirmationViewModel.TransactionResult
		{
			get => _transactionResult;
			set => TransactionResult = value;
		}

		bool ITransactionConfirmationViewModel.IsValid
		{
			get => _isValid;
			set => IsValid = value;
		}

		/// <summary>
		/// The order's values are read again: its validation and what it may place.
		/// </summary>
		public Task Refresh()
		{
			NotifyVolatileProperties();
			RaisePropertyChanged(() => OrderPriceError);
			return Task.CompletedTask;
		}

		protected override IStopLossSelectableTransactionOption CreateStopLossOption() =>
			StopLossTransactionOptionFactory.Create(TransactionMode.Create, Market);

		protected override ITakeProfitSelectableTransactionOption CreateTakeProfitOption() =>
			TakeProfitTransactionOptionFactory.Create(TransactionMode.Create, Market);
	}
}
