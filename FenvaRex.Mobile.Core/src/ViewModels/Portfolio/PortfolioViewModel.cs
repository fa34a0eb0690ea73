/*
 * Hosts the portfolio screen's two tabs, positions and orders, and keeps them in step with the
 * view's life cycle. The constructor puts both tab view models into CollectionItems and hands the
 * same instances to the tabs manager, which owns the current tab. Prepare then passes the orders
 * aggregate, the roles and the parameter on. WillStart registers this view model as active and
 * marks it as run. ViewPause undoes that registration and drops the weak subscription to the tabs
 * manager, and ViewCreated or ViewResume take the subscription again. The account flags are
 * recomputed from the current user on start, on resume and on account switch.
 */
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Linq;
using MvvmCross.WeakSubscription;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Domain.Enums;
using MvvmCross.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.Shared.Abstractions.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Portfolio
{
    /// <summary>
    /// Portfolio tab view model whose own state is mostly delegated to the tabs manager and the two
    /// tab view models.
    /// </summary>
    [TabBarTitle("PortfolioTitle")]
    [ExcludeFromNavigationAnalytics]
    public class PortfolioViewModel : CachedViewModel<IPortfolioPrepareParams>, IPortfolioViewModel
    {
        #region Fields

        private readonly ICollectionViewModelInvocationOriginContainer _invocationOriginContainer;
        private readonly IUserRepository _userRepository;
        private readonly IPortfolioTabsManager _tabsManager;
        private readonly IInboxCampaignsService _inboxCampaignsService;
        private readonly IActiveViewModelsService _activeViewModelsService;

        private IUserRoles _userRoles;
        /// <summary>
        /// Handle of the weak PropertyChanged subscription to the tabs manager. It is null while
        /// unsubscribed, which ViewResume relies on to avoid subscribing twice.
        /// </summary>
        private MvxNotifyPropertyChangedEventSubscription _tabsManagerWeakSubscription;

        private readonly IPositionsViewModel _positionsViewModel;
        private readonly IOrdersViewModel _ordersViewModel;
        private Dictionary<Enum, string> _browsableItemsStatuses;
        /// <summary>
        /// Created eagerly so the UnreadInboxCampaignsUpdated getter never returns null.
        /// </summary>
        private readonly ICiInteraction<IUnreadInboxCampaignsPO> _unreadInboxCampaignsUpdated = new CiInteraction<IUnreadInboxCampaignsPO>();
        private readonly ICiObservableCollection<IPortfolioItemViewModelBase> _collectionItems;
        /// <summary>
        /// Set from outside through SetToDefaultOnViewStart and consumed by the next ViewStart,
        /// which resets it to false so the default tab is forced only once.
        /// </summary>
        private bool _setToDefaultOnViewStart;
        /// <summary>
        /// Becomes true in WillStart and is not reset here. ViewDestroy runs its cleanup only when
        /// it is true, so a view destroyed before starting skips stopping observers.
        /// </summary>
        private bool _hasRun;
        #endregion

        #region Constructors

        public PortfolioViewModel(
            IPositionsViewModel positionsViewModel,
            IOrdersViewModel ordersViewModel,
            ICollectionViewModelInvocationOriginContainer invocationOriginContainer,
            IUserRepository userRepository,
            IPortfolioTabsManager tabsManager,
            IInboxCampaignsService inboxCampaignsService,
            IActiveViewModelsService activeViewModelsService)
        {
            _invocationOriginContainer = invocationOriginContainer ?? throw new ArgumentNullException(nameof(invocationOriginContainer));
            _userRepository = userRepository ?? throw new ArgumentNullException(nameof(userRepository));
            _tabsManager = tabsManager ?? throw new ArgumentNullException(nameof(tabsManager));
            _ordersViewModel = ordersViewModel ?? throw new ArgumentNullException(nameof(ordersViewModel));
            _positionsViewModel = positionsViewModel ?? throw new ArgumentNullException(nameof(positionsViewModel));
            _inboxCampaignsService = inboxCampaignsService ?? throw new ArgumentNullException(nameof(inboxCampaignsService));
            _activeViewModelsService = activeViewModelsService ?? throw new ArgumentNullException(nameof(activeViewModelsService));

            // The collection holds the two tabs, so it must be created after the null checks above.
            _collectionItems = new CiObservableCollection<IPortfolioItemViewModelBase> { _positionsViewModel, _ordersViewModel };
            // The tabs manager switches between the same two objects that CollectionItems holds.
            _tabsManager.SetItems(_positionsViewModel, _ordersViewModel);

            // Runs after the collection exists because RefreshPositionSettings walks
            // CollectionItems.
            RefreshPositionSettings();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes go straight to the tabs manager, so the current tab is kept in one
        /// place only.
        /// </summary>
        public IPortfolioItemViewModelBase CurrentItem { get => _tabsManager.CurrentItem; set => _tabsManager.CurrentItem = value; }
        public IPositionsViewModel PositionsViewModel => _positionsViewModel;
        public IOrdersViewModel OrdersViewModel => _ordersViewModel;
        public Dictionary<Enum, string> BrowsableItemsStatuses { get => _browsableItemsStatuses; private set => _browsableItemsStatuses = value; }

        #endregion

        #region IPortfolioViewModel

        public IActiveOrdersAggregate ActiveOrdersAggregate
        {
            get => _ordersViewModel.ActiveOrdersAggregate;
            set
            {
                if (_tabsManager == null)
                {
                    throw new InvalidOperationException(
                        $"{nameof(IPortfolioTabsManager)} should be resolved and Prepared before this setter is called");
                }

                // The aggregate is stored on the orders tab; this view model keeps no copy of its
                // own.
                _ordersViewModel.ActiveOrdersAggregate = value;
            }
        }

        public IUserRoles UserRoles { set => _userRoles = value; }

        public ICiInteraction<IUnreadInboxCampaignsPO> UnreadInboxCampaignsUpdated =>
            _unreadInboxCampaignsUpdated;

        public ICiInteraction RefreshCollectionSubscriptionsInteraction { get; }
        public ICiObservableCollection<IPortfolioItemViewModelBase> CollectionItems => _collectionItems;

        public bool SetToDefaultOnViewStart { set => _setToDefaultOnViewStart = value; }

        public bool IsDemoAccount { get; private set; }
        public bool IsRealClient { get; private set; }
        public bool IsCfdClient { get; private set; }

        public void SetToDefaultViewModel()
        {
            // Resets the tab selection first, then each tab's own state.
            _tabsManager.SetDefaultTab();
            _positionsViewModel.SetToDefaultViewModel();
            _ordersViewModel.SetToDefaultViewModel();
        }

        /// <summary>
        /// Only recomputes the account flags and completes synchronously.
        /// </summary>
        public Task OnAccountSwitched(IUser user)
        {
            ProcessRequiredUserData(user);
            return Task.CompletedTask;
        }

        #endregion

        #region ViewModel life cycle

        public override void Prepare(IPortfolioPrepareParams parameter)
        {
            // The aggregate and roles are set before the tabs manager is prepared with the same
            // parameter.
            ActiveOrdersAggregate = parameter.ActiveOrdersAggregate;
            UserRoles = parameter.UserRoles;
            _tabsManager.Prepare(parameter);
        }

        public override void WillStart()
        {
            ProcessRequiredUserData(_userRepository.GetUser());

            // From here until ViewPause removes it, the active view models service holds this
            // instance.
            _activeViewModelsService.Add(this);
            _hasRun = true;
        }

        public override void ViewStart()
        {
            if (_setToDefaultOnViewStart)
            {
                _tabsManager.SetDefaultTab();
            }

            // Cleared after the check, so a later ViewStart keeps the current tab unless the flag
            // is set again.
            _setToDefaultOnViewStart = false;
            _tabsManager.PerformStart();
        }

        public override void ViewPause()
        {
            // Subscriptions are dropped while paused and taken again on resume, and this view model
            // stops being the active collection view model until WillStart registers it again.
            base.ViewPause();
            Unsubscribe();
            _tabsManager.PerformPause();
            _activeViewModelsService.Remove(this);
        }

        public override void ViewResume()
        {
            ProcessRequiredUserData(_userRepository.GetUser());
            // The ??= keeps an existing subscription, so resuming after ViewCreated does not add a
            // second handler.
            _tabsManagerWeakSubscription ??= _tabsManager.WeakSubscribe(TabsManagerPropertyChanged);
        }

        public override void ViewCreated()
        {
            // Disposes any earlier subscription before taking a new one, so a recreated view does
            // not end up with two handlers.
            Unsubscribe();
            _tabsManagerWeakSubscription = _tabsManager.WeakSubscribe(TabsManagerPropertyChanged);
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            if (_hasRun)
            {
                Unsubscribe();

                // Observers are stopped asynchronously on the main thread, so stopping may finish
                // after base.ViewDestroy has returned.
                MvxMainThreadAsyncDispatcher.Instance.ExecuteOnMainThreadAsync(() =>
                {
                    // Passes a callback to ProcessMessengerObserver that calls Stop on each
                    // observer it is given.
                    ProcessMessengerObserver(observer => observer.Stop());
                });
            }

            base.ViewDestroy(viewFinishing);
        }

        #endregion

        #region Private

        private void ProcessRequiredUserData(IUser user)
        {
            // A null user gives false for both demo and real. Any user type other than Demo or
            // Live also leaves both false.
            SetIsDemoAccount(user?.UserType == UserType.Demo);
            SetIsRealClient(user?.UserType == UserType.Live);
            // A missing user or missing account information falls back to true, so IsCfdClient
            // becomes false. Only IsCashEquityClient == false makes it true.
            SetIsCfdClient(!(user?.AccountInformation?.IsCashEquityClient ?? true));
        }

        private void SetIsDemoAccount(bool value) => IsDemoAccount = value;
        private void SetIsRealClient(bool value) => IsRealClient = value;
        private void SetIsCfdClient(bool value) => IsCfdClient = value;

        private void RefreshPositionSettings()
        {
            var positionSettings = PositionSettingsExtractor.GetPositionSettings();

            // Collapses every tab that supports expanded parent rows, so settings are applied to a
            // collapsed state.
            foreach (var tabContent in CollectionItems)
            {
                if (tabContent is IExpandParentWithChildren vm)
                {
                    vm.SwitchoffExpanded();
                }
            }

            // Rebuilds the browsable status names for PortfolioItemStatus each time the settings are
            // refreshed.
            _browsableItemsStatuses = BrowsableDictionariesForEnum.GetBrowsableDictionary<PortfolioItemStatus>();

            // When editing is not active, the positions tab's waiting/loading flag is cleared.
            // When editing is active, that flag is left as it was.
            if (!positionSettings.IsEditActive)
            {
                _positionsViewModel.WaitingAndLoadingInProgress = false;
            }
        }

        private void TabsManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every change other than AnyTabsHidden is ignored.
            if (e.PropertyName != nameof(IPortfolioTabsManager.AnyTabsHidden))
            {
                return;
            }

            // As soon as one PortfolioScreen value reports its tab as hidden, selection on the
            // positions tab is switched off and the loop stops. Selection is switched back on only
            // when no tab is hidden.
            foreach (var portfolioPageType in Enum.GetValues<PortfolioScreen>())
            {
                if (_tabsManager.IsTabHidden(portfolioPageType))
                {
                    _positionsViewModel.SelectionSwitchedOff = true;
                    return;
                }
            }

            _positionsViewModel.SelectionSwitchedOff = false;
        }

        private void Unsubscribe()
        {
            _tabsManagerWeakSubscription?.Dispose();
            // Nulling after disposing lets ViewResume's ??= subscribe again and makes a second
            // Unsubscribe call harmless.
            _tabsManagerWeakSubscription = null;
        }
        #endregion
    }
}
