/*
 * Serves as the shared base for position-details screens. It tracks one transaction's aggregate,
 * market and summary and keeps them current while the screen is active. Prepare records the
 * transaction id and attaches navigation events. Subscribe links to the positions locator's
 * aggregate and the position-and-orders observer, and Unsubscribe undoes both in reverse order.
 * The Subscribed flag makes both calls idempotent. Aggregate changes and a restored connection
 * trigger Refresh, while resuming the view triggers it unless the last navigation opened the menu
 * dialog tab. Attach and detach hooks pair these subscriptions with the view's lifecycle.
 */
using System;
using System.Linq;
using FenvaRex.Domain;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Messenger;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Navigation.EventArguments;
using Humanizer;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
    public abstract partial class PositionDetailsViewModelBase<TParam> : ChartContainerViewModelBase<TParam>, IPositionDetailsViewModelBase where TParam : IPositionDetailsParamBase
    {
        public Direction Direction
        {
            set => SetProperty(ref _direction, value);
        }

        public IUserRoles UserRoles
        {
            get => _userRoles;
            // Moves the PropertyChanged handler from the old roles object to the new one. A
            // replaced object therefore stops notifying this view model, and assigning the same
            // object is a no-op.
            private set
            {
                if (Equals(_userRoles, value))
                {
                    return;
                }

                if(_userRoles != null)
                {
                    _userRoles.PropertyChanged -= UserRoles_PropertyChanged;
                }

                _userRoles = value;
                if (_userRoles != null)
                {
                    _userRoles.PropertyChanged += UserRoles_PropertyChanged;
                }

                RaisePropertyChanged();
            }
        }

        public IMarketPO MarketPO
        {
            get
            {
                return _marketPO;
            }

            private set
            {
                if (Equals(value, _marketPO))
                {
                    return;
                }

                _marketPO = value;
                RaisePropertyChanged();
            }
        }

        public PositionsAggregateDetailsInfoPO PositionsAggregateDetailsInfoPO
        {
            get => _positionsAggregateDetailsInfoPO;
            protected set => SetProperty(ref _positionsAggregateDetailsInfoPO, value);
        }

        public IPositionDetailsSummaryPO TransactionSummaryPO
        {
            get => _transactionSummaryPO;
            private set => SetProperty(ref _transactionSummaryPO, value);
        }

        public bool IsSetTpSlTextVisible
        {
            get => _isSetTpSlTextVisible;
            protected set => SetProperty(ref _isSetTpSlTextVisible, value);
        }

        public IPositionsAggregatePO PositionsAggregatePO
        {
            get => _positionsAggregatePO;
            set => SetProperty(ref _positionsAggregatePO, value);
        }

        /// <summary>
        /// Guards Subscribe and Unsubscribe in this class and its subclasses against double
        /// attachment or detachment.
        /// </summary>
        protected bool Subscribed
        {
            get => _subscribed;
            private set => SetProperty(ref _subscribed, value);
        }

        public override void Prepare(TParam parameter)
        {
            base.Prepare(parameter);
            TransactionId = parameter.TransactionId;
            // A non-numeric id, such as "abc", fails TryParse and falls back to 0. The string id
            // remains in TransactionId.
            _numericTransactionId = int.TryParse(TransactionId, out _numericTransactionId) ? _numericTransactionId : 0;
            AttachEvents();
            InitTransactionActionPO();
        }

        /// <summary>
        /// Clears the busy state and the selected option before the base handling, so an
        /// interrupted close does not leave the action stuck.
        /// </summary>
        public override void OnConnectionLost()
        {
            TransactionActionPO.IsBusy = false;
            TransactionActionPO.SelectedOption = null;
            base.OnConnectionLost();
        }

        public override void OnConnectionRestored()
        {
            base.OnConnectionRestored();
            // Reloads the position, because updates may have been missed while disconnected.
            Refresh();
        }

        public override void OnAttachEvents()
        {
            Subscribe();
            // Prepare has already attached the navigation events. Reattaching them only after a
            // detach keeps the BeforeNavigate handler from being added twice.
            if (_positionDetailsEventsDetached)
            {
                _positionDetailsEventsDetached = false;
                AttachEvents();
            }
        }

        private bool _positionDetailsEventsDetached;

        /// <summary>
        /// Removes the BeforeNavigate handler here, since the base DetachEvents does nothing, and
        /// records the detach so OnAttachEvents restores it.
        /// </summary>
        public override void OnDetachEvents()
        {
            Unsubscribe();
            LocalNavigationService.BeforeNavigate -= NavigationServiceOnBeforeNavigate;
            DetachEvents();
            _positionDetailsEventsDetached = true;
        }

        public override void ViewResume()
        {
            base.ViewResume();
            IsBusy = false;
            // This is false only after a navigation to the menu dialog tab. Returning from that
            // tab skips one refresh, and the flag is then set back to true.
            if (_shouldRefreshData)
            {
                Refresh();
            }
            _shouldRefreshData = true;
        }

        protected virtual void AttachEvents()
        {
            LocalNavigationService.BeforeNavigate += NavigationServiceOnBeforeNavigate;
        }

        protected virtual void DetachEvents()
        {
            //Do Nothing
        }

        /// <summary>
        /// Subscribes to the aggregate first, then to the position-and-orders observer, and sets
        /// the flag only after both succeed.
        /// </summary>
        protected virtual void Subscribe()
        {
            if (Subscribed)
            {
                return;
            }

            SubscribeForPositionsAggregateChanges();
            SubscribePositionAndOrdersUpdated();
            Subscribed = true;
        }

        protected virtual void Unsubscribe()
        {
            if (!Subscribed)
            {
                return;
            }

            // Tears down in the reverse order of Subscribe.
            UnsubscribePositionAndOrdersUpdated();
            UnsubscribeFromPositionsAggregateChanges();
            Subscribed = false;
        }

        protected void SubscribeForPositionsAggregateChanges()
        {
            var positionsLocator = ServiceLocator.GetService<IPositionsSubscriptionsLocator>();
            // Asks the locator to keep a subscription for this transaction before reading the
            // aggregate, so GetAggregateBy can return it.
            positionsLocator.AtLeastSubscribeFor(TransactionId, true);
            _positionsSubscription = positionsLocator.GetAggregateBy(TransactionId);
            // An aggregate that is already subscribed may already hold data that will not raise
            // ValueChanged again. Calling the handler once loads it straight away.
            if (_positionsSubscription?.IsSubscribed == true)
            {
                OrdersSubscriptionOnValueChanged(this, new OrdersChange());
            }

            if(_positionsSubscription != null)
            {
                _positionsSubscription.ValueChanged += OrdersSubscriptionOnValueChanged;
            }
        }

        private void OrdersSubscriptionOnValueChanged(object sender, OrdersChange e)
        {
            // ValueChanged may fire off the UI thread, so Refresh is dispatched onto the main
            // thread before it touches bound properties.
            MvxSingleton<IMvxMainThreadAsyncDispatcher>.Instance.ExecuteOnMainThreadAsync(Refresh);
        }

        private void NavigationServiceOnBeforeNavigate(object sender, IMvxNavigateEventArgs e)
        {
            // Opening the menu dialog tab is a short detour. The flag makes the following
            // ViewResume skip its reload.
            if (e.IsTab<MenuDialogViewModel>())
            {
                _shouldRefreshData = false;
            }
        }

        private void SubscribePositionAndOrdersUpdated()
        {
            SubscribeMessageObserver(nameof(PositionAndOrdersUpdated), Observers.PositionAndOrdersUpdated) 
                                                                     .PositiveNotification += PositionAndOrdersUpdated;
        }

        private void UnsubscribePositionAndOrdersUpdated()
        {
            UnsubscribeMessageObserver(nameof(PositionAndOrdersUpdated), Observers.PositionAndOrdersUpdated) 
                .PositiveNotification -= PositionAndOrdersUpdated;
        }

        /// <summary>
        /// Releases the locator subscription and removes the handler. Setting the field to null
        /// turns a repeated call into a no-op.
        /// </summary>
        private void UnsubscribeFromPositionsAggregateChanges()
        {
            if (_positionsSubscription != null)
            {
                ServiceLocator.GetService<IPositionsSubscriptionsLocator>().Release(_positionsSubscription);
                _positionsSubscription.ValueChanged -= OrdersSubscriptionOnValueChanged;
                _positionsSubscription = null;
            }
        }
        /// <summary>
        /// Each positive notification from the position-and-orders observer rebuilds the summary
        /// from current data.
        /// </summary>
        private void PositionAndOrdersUpdated(object sender, EventArgs e)
        {
            ShowSummaryIfAvailable();
        }

        private void PositionPOOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to the SummaryPOs collection is handled, and only while it holds
            // exactly one summary, which becomes the shown transaction. Profit and loss is
            // repopulated only when the market allows it, and Protector.TryExecute wraps the call.
            if (PositionsAggregatePO?.SummaryPOs?.Count == 1)
            {
                if(e.PropertyName == nameof(PositionsAggregatePO.SummaryPOs))
                {
                    TransactionSummaryPO = PositionsAggregatePO.SummaryPOs.FirstOrDefault();

                    if (MarketPO.ShowPositionProfitAndLoss)
                    {
                        Protector.TryExecute(PopulatePnlForPosition, MarketPO);
                    }
                }
            }
        }
    }
}
