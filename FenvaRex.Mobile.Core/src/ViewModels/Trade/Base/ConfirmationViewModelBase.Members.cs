/*
 * Gives the trade confirmation base its shared members: the confirmation rows, the injected
 * services and the event wiring. InitializeViewModel runs PrepareBeforeAddingConfirmationItems,
 * then AddTradeConfirmationItems, then the base's own initialization, and derived screens fill
 * those two empty hooks. AttachEvents and DetachEvents hook and unhook the market and the
 * take-profit and stop-loss options as a pair.
 */
using System.ComponentModel;
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using MvvmCross.Base;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Base
{
	/// <summary>
	/// The members ConfirmationViewModelBase uses beside its own: the injected services, the
	/// confirmation rows, and the events its handlers follow while the screen is shown.
	/// </summary>
	public abstract partial class ConfirmationViewModelBase<TResult, TResultPO>
	{
		protected ConfirmationViewModelBase()
		{
			// Created up front so MarketPO is not null when AttachEvents and DetachEvents
			// dereference it.
			MarketPO = new MarketPO { IsLightConstruct = true };
		}

		public ICiObservableCollection<IPOBase> TransactionConfirmationItems { get; } = new CiObservableCollection<IPOBase>();

		/// <summary>
		/// True when at least one of the take-profit and stop-loss options exists.
		/// </summary>
		public bool ShowTakeProfitStopLossOption => TakeProfitOption != null || StopLossOption != null;

		/// <summary>
		/// The check is on the exact generic type: only a TResult of IOrder itself opens Orders;
		/// any other type, even a class implementing IOrder, opens Positions.
		/// </summary>
		public virtual PortfolioScreen ResultsScreen => typeof(TResult) == typeof(FenvaRex.Domain.Models.Interfaces.IOrder) ? PortfolioScreen.Orders : PortfolioScreen.Positions;

		public bool IsDirty => IsSelectedOptionsChanged;

		protected bool IsSelectedOptionsChanged { get; set; }

		/// <summary>
		/// The options the confirmed transaction carries; a stop option follows the result's open quantity.
		/// </summary>
		protected object TransactionOptions { get; set; }

		protected IMvxMessenger MessengerHub => Messenger;

		protected IMvxMainThreadAsyncDispatcher MvxMainThreadAsyncDispatcher { get; private set; }

		protected IMarketPOFactory MarketPOFactory { get; private set; }

		protected ICloseImmediatelyCommandBuilder CloseImmediatelyCommandBuilder { get; private set; }

		protected IViewTransactionResultsCommandBuilder ViewTransactionResultsCommandBuilder { get; private set; }

		protected Domain.Factories.Interfaces.IFormattedDecimalFactory FormattedDecimalFactory { get; set; }

		/// <summary>
		/// The confirmation rows are built once the screen is prepared: first what they read, then
		/// the rows.
		/// </summary>
		protected override Task InitializeViewModel()
		{
			PrepareBeforeAddingConfirmationItems();
			AddTradeConfirmationItems();
			return base.InitializeViewModel();
		}

		protected virtual void PrepareBeforeAddingConfirmationItems()
		{
		}

		protected virtual void AddTradeConfirmationItems()
		{
		}

		public virtual Task Refresh()
		{
			// Without a result there is nothing to apply; when the details row is absent as well,
			// nothing happens.
			if (TransactionResult != null)
				TransactionDetailsInfoPO?.ApplyTransactionResult(TransactionResult);
			return Task.CompletedTask;
		}

		protected virtual void AttachEvents()
		{
			MarketPO.PropertyChanged += MarketPropertyChanged;
			AttachOptionEvents(TakeProfitOption);
			AttachOptionEvents(StopLossOption);
		}

		protected virtual void DetachEvents()
		{
			// Undoes AttachEvents for the market and for whichever take-profit and stop-loss
			// options are current at this point.
			MarketPO.PropertyChanged -= MarketPropertyChanged;
			DetachOptionEvents(TakeProfitOption);
			DetachOptionEvents(StopLossOption);
		}

		protected virtual void DisposeObservers()
		{
			ProcessMessengerObserver(observer => observer.Dispose());
		}

		private void AttachOptionEvents(Options.Interfaces.ITransactionOption option)
		{
			// A missing option is skipped, so a screen without take profit or stop loss attaches
			// nothing for it.
			if (option == null)
				return;
			// Removing first means a second attach leaves one subscription, not two; removing a
			// handler that was never added does nothing.
			DetachOptionEvents(option);
			option.PropertyChanged += TransactionOptionChanged;
			option.OptionChanged += OnOptionChanged;
		}

		private void DetachOptionEvents(Options.Interfaces.ITransactionOption option)
		{
			if (option == null)
				return;
			option.PropertyChanged -= TransactionOptionChanged;
			option.OptionChanged -= OnOptionChanged;
		}
	}
}
