using System.ComponentModel;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
	/// <summary>
	/// The members of the transaction screens that their interface and subclasses use beside those of
	/// TransactionViewModelBase.cs.
	/// </summary>
	public abstract partial class TransactionViewModelBase
	{
		#region fields

		private DirtyStateService _dirtyStateService;

		#endregion

		#region properties

		bool ITransactionViewModelBase.AmountFocused
		{
			get => _amountFocused;
			set => AmountFocused = value;
		}

		ITradeTicketViewModelBase ITransactionViewModelBase.TradeTicket
		{
			get => _tradeTicket;
			set => TradeTicket = value;
		}

		ISmartSignalPO ITransactionViewModelBase.Signal => _signal;

		/// <summary>
		/// The screen starts at the market's minimum quantity when the user has no preferred one.
		/// </summary>
		protected UserOptions UserOptions => new UserOptions(Market.WebMinSize.GetValueOrDefault());

		/// <summary>
		/// The navigation that hands back a dialog's result.
		/// </summary>
		protected IMvxNavigationService Navigation => NavigationService;

		protected DirtyStateService DirtyStateService => _dirtyStateService ??= new DirtyStateService(() => RaisePropertyChanged(nameof(IsDirty)));

		#endregion

		#region Methods

		/// <summary>
		/// Builds the screen on the market the ticket handed in: its stop loss, take profit, hedging and
		/// tolerance options, what the screen adds, and its starting quantity; a transaction from a
		/// signal takes the signal as its source.
		/// </summary>
		protected override async Task InitializeViewModel()
		{
			await base.InitializeViewModel();

			MarketPO = NavigationParameter.MarketPO;
			StopLossOption = CreateStopLossOption();
			TakeProfitOption = CreateTakeProfitOption();
			HedgingOption = _hedgingTransactionOptionFactory.Create(false);
			ToleranceOption = _toleranceTransactionOptionFactory.Create();
			InitializeAdditionalTransactionOptions();
			UpdateTransactionOptionsAfterCreation();

			await _initializeBaseTransactionAction.AttachDataContext(this).ExecuteGuarded();
			if (ShouldFillTransactionSourceFromSignal)
				await _initializeTransactionSourceFromSignalAction.AttachDataContext(this).ExecuteGuarded(_signal);
			if (ShouldAddSignalToFavourite)
				await _addSignalToFavouriteAction.ExecuteGuarded(_signal);
		}

		/// <summary>
		/// The ticket hands the screen its market before preparing it: the screen's place command reads
		/// the market as it is built, in Prepare.
		/// </summary>
		public void AttachMarket(IMarketPO marketPO) => MarketPO = marketPO;

		/// <summary>
		/// Puts the options and the quantity back to their defaults.
		/// </summary>
		public virtual Task ResetValues()
		{
			ResetTransactionOptions();
			return Task.CompletedTask;
		}

		/// <summary>
		/// A screen that simulates its transaction runs the simulation; false when it did not.
		/// </summary>
		public virtual Task<bool> TryTriggerSimulation() => Task.FromResult(false);

		/// <summary>
		/// Sets the preferred quantity of the market when none is set yet, or when the ticket is reset.
		/// </summary>
		public Task TrySetDefaultQuantity(bool causedByReset = false)
		{
			if (causedByReset || !Quantity.HasValue)
				Quantity = NavigationParameter.Money.Amount ?? _preferredMarketQuantityService.Resolve(Market.Id, NavigationParameter.Money.Currency, UserOptions);
			return Task.CompletedTask;
		}

		/// <summary>
		/// After a placed transaction the screen starts again from its defaults.
		/// </summary>
		public virtual Task OnSuccessfulTransaction() => ResetValues();

		/// <summary>
		/// The margin shown follows the amount: it is simulated again.
		/// </summary>
		private void CalculateMargin() => _ = TryTriggerSimulation();

		private string GetText(string key) => LocalizationProvider[key];

		/// <summary>
		/// An option's property change is handled as the option's change of that field.
		/// </summary>
		private void OnOptionChanged(object sender, PropertyChangedEventArgs e) =>
			OnOptionChanged(sender, new OptionChangedEventArgs(e.PropertyName));

		#endregion
	}
}
