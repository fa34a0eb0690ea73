/*
 * Holds the state of a trade confirmation screen for one transaction result and reports its
 * changes to the rest of the app through MessengerHub messages rather than direct calls. Services
 * arrive through the Inject methods, which store them, and two of those methods also build the
 * screen's commands at injection time. Prepare passes the incoming result to the TransactionResult
 * setter, which copies its order id, quantity, market and details into the screen's presentation
 * objects. Most setters publish a message on every assignment, even when the value is unchanged.
 * The private handlers turn property-change events of the market and of the take-profit and
 * stop-loss options into further messages.
 */
using System.ComponentModel;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Messenger;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MvvmCross.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Base
{
	public abstract partial class ConfirmationViewModelBase<TResult, TResultPO>
		: ChartContainerViewModelBase<ITradeConfirmationPrepareParams<TResult>>, IConfirmationViewModelBase,
		IInjector<IStopLossTransactionOptionFactory>, IInjector<ITakeProfitTransactionOptionFactory>,
		IInjector<IMvxMainThreadAsyncDispatcher>, IInjector<IMarketPOFactory>,
		IInjector<ICloseImmediatelyCommandBuilder>, IInjector<ITransactionSummaryPOFactory>,
		IInjector<IPerformanceKPIService>, IInjector<IViewTransactionResultsCommandBuilder>

		where TResult : ITransactionResultBase, IMarketHolder
		where TResultPO : ISubscriber
	{
		private Direction _direction;
		private bool _isValid;
		private bool _isAdvancedTicket;
		private ITransactionResultBase _transactionResult;
		private ITransactionResultBase _associatedStopLimitHolder;
		private TransactionResultDetailsInfoPOBase<TResultPO> _transactionDetailsInfoPO;

		/// <summary>
		/// Each assignment publishes the direction message, including one that repeats the current
		/// value.
		/// </summary>
		public Direction Direction
		{
			get => _direction;
			set { _direction = value; MessengerHub.Publish(new PositionDirectionChangedMessage(this, value)); }
		}
		public IMvxCommand DoneCommand { get; protected set; }
		public IMvxCommand CloseImmediatelyCommand { get; private set; }
		public IMvxCommand ViewTransactionResultsCommand { get; protected set; }
		public ITradeOrderSummaryPO TransactionSummaryPO { get; protected set; }

        public bool IsSetTpSlTextVisible { get; protected set; }

		/// <summary>
		/// Unlike the other setters, the validity messages go through PublishOnMainThreadAsync, and
		/// the returned task is not awaited, so delivery may happen after the setter returns. Both
		/// messages wrap whatever TransactionResult holds at the moment of the assignment.
		/// </summary>
		public bool IsValid {
			get => _isValid;
			set {
				_isValid = value;
				var message = new TransactionConfirmationMessageBase(this, TransactionResult);

				if (value)
					MessengerHub.PublishOnMainThreadAsync(new TransactionConfirmationValidSelectedMessage(this, message));
				else
					MessengerHub.PublishOnMainThreadAsync(new TransactionConfirmationInvalidSelectedMessage(this, message));
			}
		}

		public int OrderId { get; private set; }

		public virtual decimal? Quantity { get; private set; }

		/// <summary>
		/// Only setting true sends the auditory notification; setting false just stores the flag.
		/// </summary>
		public bool IsAdvancedTicket
		{
			get => _isAdvancedTicket;
			set
			{
				_isAdvancedTicket = value;
				if (value)
				{
					MessengerHub.Publish(new AuditoryNotificationMessage(
						this, NotificationType.SelectionOfSpecificOrderConditionsVolumeChanged));
				}
			}
		}

		public IMarketPO MarketPO { get; private set; }

		public ITakeProfitSelectableTransactionOption TakeProfitOption { get; protected set; }
		public IStopLossSelectableTransactionOption StopLossOption { get; protected set; }
		/// <summary>
		/// A non-null result needs MarketPO and TransactionDetailsInfoPO to be assigned already,
		/// since both are dereferenced here. A null result is stored and nothing else changes, so
		/// OrderId, Quantity and MarketPO keep the values of the previous result.
		/// </summary>
		public ITransactionResultBase TransactionResult
		{
			get => _transactionResult;
			set {
				_transactionResult = value;
				if (value == null)
					return;

				// Only when the current options are a stop option does that option take the
				// result's remaining quantity rather than its full quantity.
				if (TransactionOptions is IStopTransactionOption stopTransactionOption)
				{
					stopTransactionOption.Quantity = value.RemainingQty;
				}

				(OrderId, Quantity) = ((int)value.OrderId, value.Quantity?.Value);
				// OrderId and Quantity are taken from the result just above, and a result without
				// a Quantity leaves Quantity null. MarketPO is updated in place rather than
				// replaced, and its name becomes null when the result carries no market. The cast
				// requires MarketPO to be the concrete MarketPO type.
				MarketPO.Id = value.MarketId;
				((MarketPO)MarketPO).Name = value.Market?.Name;
				TransactionDetailsInfoPO.ApplyTransactionResult(value);
			}
		}

		public ITransactionResultBase AssociatedStopLimitHolder
		{
			get => _associatedStopLimitHolder;
			set { _associatedStopLimitHolder = value; MessengerHub.Publish(new AssociatedStopLimitHolderChanged(this, value)); }
		}

		/// <summary>
		/// Its setter needs TransactionSummaryPO to be set first, because it copies the new value
		/// into TransactionSummaryPO.DetailsInfo before publishing.
		/// </summary>
		protected TransactionResultDetailsInfoPOBase<TResultPO> TransactionDetailsInfoPO
		{
			get => _transactionDetailsInfoPO;
			set {
				_transactionDetailsInfoPO = value;
				TransactionSummaryPO.DetailsInfo = value;
				MessengerHub.Publish(new TransactionDetailsInfoPOChangedMessage(this, value));
			}
		}

		protected IStopLossTransactionOptionFactory StopLossTransactionOptionFactory { get; private set; }

		protected ITakeProfitTransactionOptionFactory TakeProfitTransactionOptionFactory { get; private set; }

		protected ITransactionSummaryPOFactory TransactionSummaryPOFactory { get; private set; }

		protected IPerformanceKPIService PerformanceKPIService { get; private set; }

		public override void OnAttachEvents()
		{
			AttachEvents();
		}

		/// <summary>
		/// Detaching unhooks events first and then disposes the observers.
		/// </summary>
		public override void OnDetachEvents()
		{
			DetachEvents();
			DisposeObservers();
		}

		/// <summary>
		/// The base Prepare runs first; then the TransactionResult setter fills the presentation
		/// objects from parameter.TransactionResult.
		/// </summary>
		public override void Prepare(ITradeConfirmationPrepareParams<TResult> parameter)
		{
			base.Prepare(parameter);
			TransactionResult = parameter.TransactionResult;
		}

		public void Inject(IStopLossTransactionOptionFactory service)
		{
			StopLossTransactionOptionFactory = service;
		}

		public void Inject(ITakeProfitTransactionOptionFactory service)
		{
			TakeProfitTransactionOptionFactory = service;
		}

		public void Inject(IMvxMainThreadAsyncDispatcher service)
		{
			MvxMainThreadAsyncDispatcher = service;
		}

		public void Inject(IMarketPOFactory service)
		{
			MarketPOFactory = service;
		}

		/// <summary>
		/// DoneCommand and CloseImmediatelyCommand receive one and the same command instance, built
		/// with this view model as its data context. Derived classes can still replace DoneCommand
		/// through its protected setter.
		/// </summary>
		public void Inject(ICloseImmediatelyCommandBuilder service)
		{
			CloseImmediatelyCommandBuilder = service;
			DoneCommand = CloseImmediatelyCommand = service.AttachDataContext(this).BuildCommand();
		}

		public void Inject(ITransactionSummaryPOFactory service)
		{
			TransactionSummaryPOFactory = service;
		}

		public void Inject(IPerformanceKPIService service)
		{
			PerformanceKPIService = service;
		}

		/// <summary>
		/// The command is built once, when the builder is injected, with this view model as its
		/// context.
		/// </summary>
		public void Inject(IViewTransactionResultsCommandBuilder service)
		{
			ViewTransactionResultsCommandBuilder = service;
			ViewTransactionResultsCommand = service.AttachDataContext(this).BuildCommand();
		}

		/// <summary>
		/// A change to any subscribed option sets the flag. The event arguments are ignored, and
		/// nothing in this class resets the flag.
		/// </summary>
		protected void OnOptionChanged(object sender, OptionChangedEventArgs e)
		{
			IsSelectedOptionsChanged = true;
		}

		protected void SetTpSlTextVisibility()
		{
			MessengerHub.Publish(new ConfirmationSetStopLossOrTakeProfitTextVisibilityMessage(this));
		}

		private void CloseChartTrade(int transactionId)
		{
			MessengerHub.Publish(new ChartTradeCloseImmediatelyMessage(this, transactionId));
		}

		/// <summary>
		/// Every property change of the market republishes the whole MarketPO, whichever property
		/// changed.
		/// </summary>
		private void MarketPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			MessengerHub.Publish(new MarketPOStatusPropertyChanged(this, MarketPO));
		}

		/// <summary>
		/// One handler serves both the take-profit and stop-loss options. Both nameof checks give
		/// "Price", so the sender decides which price message is published. The
		/// IsDisabled branch requires the sender to be an ITransactionOptionBase.
		/// </summary>
		private void TransactionOptionChanged(object sender, PropertyChangedEventArgs e)
		{
			if (nameof(ITakeProfitTransactionOption.Price).Equals(e.PropertyName) && ReferenceEquals(sender, TakeProfitOption)) {
				MessengerHub.Publish(new TakeProfitPriceChanged(this, TakeProfitOption.Price));
			}

			if (nameof(IStopLossTransactionOption.Price).Equals(e.PropertyName) && ReferenceEquals(sender, StopLossOption)) {
				MessengerHub.Publish(new StopLossPriceChanged(this, StopLossOption.Price));
			}

			if (nameof(ITransactionOptionBase.IsDisabled).Equals(e.PropertyName)) {
				MessengerHub.Publish(new SelectableOptionDisabledChanged(this, (ITransactionOptionBase)sender));
			}
		}
	}
}
