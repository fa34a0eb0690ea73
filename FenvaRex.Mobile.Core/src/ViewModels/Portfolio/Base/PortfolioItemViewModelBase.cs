/*
 * Base class for portfolio lists that keep open and closed items in two concurrent observable
 * collections, each paired with its own busy handler. The view lifecycle drives the state.
 * ViewCreated hooks a logout message that resets the lists. ViewStart builds the top menu, marks
 * the view busy, publishes a history update and subscribes. ViewResume rebuilds the menu only in
 * some cases and resubscribes. Pausing, or a finishing destroy, unsubscribes, which clears both
 * collections. The Subscribed flag makes Subscribe and Unsubscribe act only on a real state
 * change. Changes to the open collection or to either busy handler re-raise IsNoItemsInfoVisible.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Messages.Logout;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Models.BusyHandlers;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using IMvxMessenger = MvvmCross.Plugin.Messenger.IMvxMessenger;

namespace FenvaRex.Mobile.Core.ViewModels.Portfolio.Base
{
    /// <summary>
    ///     Base class for PortfolioItemViewModels.
    ///     <see cref="Items"/> represents collection of Open items. In most cases "Open positions" or "Open orders".<br/>
    ///     <see cref="ClosedItems"/> represents collection of Closed items.<br/>
    /// </summary>
    public abstract partial class PortfolioItemViewModelBase : CollectionItemViewModelBase,
        IPortfolioItemViewModelBase
    {
        #region Private members

        private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// Starts as Open in the constructor and returns to Open in SetToDefaultViewModel.
        /// </summary>
        private PortfolioItemStatus _itemStatus;
        private NavigationBarActions _topMenuCache;
        private readonly ICiConcurrentObservableCollection<IPOBase> _openItems;
        private readonly ICiConcurrentObservableCollection<IPOBase> _closedItems;
        private readonly IBusyHandler _openItemsBusyHandler;
        private readonly IBusyHandler _closedItemsBusyHandler;

        private readonly IMvxCommand _itemSwipeStartedCommand;

        /// <summary>
        /// Not set here; subclasses assign it through the protected setter of ItemClickedCommand.
        /// </summary>
        private IMvxCommand<IPOBase> _itemClickedCommand;

        /// <summary>
        /// True only when the last TopMenu assignment stored a different value; ViewResume reads it
        /// and then clears it.
        /// </summary>
        private bool _topMenuChanged;
        private readonly ICiInteraction<bool> _refreshListInteraction;
        private NavigationBarActions _topMenu;

        private readonly ICiInteraction _refreshCollectionSubscriptionsInteraction;

        private readonly ICiInteraction<(Enum SourceTab, string Title)>
            _secondaryTabTitleChangedInteraction;

        private readonly string[] _snackbarsToDismiss;
        /// <summary>
        /// Kept in a field because the MvvmCross messenger holds the logout subscription only while
        /// its token is referenced.
        /// </summary>
        private MvxSubscriptionToken _logoutSubscriptionToken;
        #endregion

        #region Public properties

        /// <inheritdoc />
        public ICiConcurrentObservableCollection<IPOBase> OpenItems => _openItems;

        /// <inheritdoc />
        public ICiConcurrentObservableCollection<IPOBase> ClosedItems => _closedItems;

        /// <inheritdoc />
        public IBusyHandler OpenItemsBusyHandler => _openItemsBusyHandler;

        /// <inheritdoc />
        public IBusyHandler ClosedItemsBusyHandler => _closedItemsBusyHandler;

        /// <inheritdoc />
        public IMvxCommand ItemSwipeStartedCommand => _itemSwipeStartedCommand;

        /// <inheritdoc />
        public IMvxCommand<IPOBase> ItemClickedCommand
        {
            get => _itemClickedCommand;
            protected set => _itemClickedCommand = value;
        }

        /// <inheritdoc />
        public bool Subscribed { get; private set; }

        /// <inheritdoc />
        public PortfolioItemStatus ItemsStatus
        {
            get => _itemStatus;
            set => _itemStatus = value;
        }

        /// <inheritdoc />
        public ICiInteraction<bool> RefreshListInteraction => _refreshListInteraction;

        /// <inheritdoc />
        public NavigationBarActions TopMenu
        {
            get => _topMenu;
            set
            {
                // An equal value still clears the changed flag, so the flag always reflects the
                // latest assignment.
                if (_topMenu == value)
                {
                    _topMenuChanged = false;
                    return;
                }

                _topMenuChanged = true;
                _topMenu = value;
                RaisePropertyChanged(() => TopMenu);
            }
        }

        /// <inheritdoc />
        public override bool IsBusy
        {
            get => base.IsBusy;
            set
            {
                // The base setter runs only on a real change.
                if (base.IsBusy == value)
                {
                    return;
                }
                base.IsBusy = value;
            }
        }

        /// <inheritdoc />
        public bool AdvancedView { get; set; }

        /// <summary>
        /// Whether the view was destroyed while finishing; a graceful logout marks it live again.
        /// </summary>
        protected bool IsDestructed { get; set; }

        /// <inheritdoc />
        public ICiConcurrentObservableCollection<IPOBase> Items => _openItems;

        /// <inheritdoc />
        public bool IsNoItemsInfoVisible => !OpenItemsBusyHandler.IsBusy;

        /// <inheritdoc />
        public ICiInteraction RefreshCollectionSubscriptionsInteraction => _refreshCollectionSubscriptionsInteraction;

        /// <inheritdoc />
        public ICiInteraction<(Enum SourceTab, string Title)>
            SecondaryTabTitleChangedInteraction => _secondaryTabTitleChangedInteraction;


        #endregion

        #region Constructors

        /// <inheritdoc />
        protected PortfolioItemViewModelBase(IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
            IUserRepository userRepository)
        {
            _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher;
            _userRepository = userRepository;

            ItemsStatus = PortfolioItemStatus.Open;
            _refreshListInteraction = new CiInteraction<bool>();
            _refreshCollectionSubscriptionsInteraction = new CiInteraction();
            _secondaryTabTitleChangedInteraction =
                new CiInteraction<(Enum SourceTab, string Title)>();

            _openItems = new CiConcurrentObservableCollection<IPOBase>();
            // Only the open collection is hooked, so changes to closed items do not re-raise
            // IsNoItemsInfoVisible.
            _openItems.CollectionChanged += ItemsCollectionChanged;
            _closedItems = new CiConcurrentObservableCollection<IPOBase>();

            _openItemsBusyHandler = new OpenItemsBusyHandler();
            // Both busy handlers share one handler, so a change on either re-raises
            // IsNoItemsInfoVisible.
            _openItemsBusyHandler.PropertyChanged += ItemsBusyHandlerPropertyChanged;

            _closedItemsBusyHandler = new ClosedItemsBusyHandler();
            _closedItemsBusyHandler.PropertyChanged += ItemsBusyHandlerPropertyChanged;

            // Default keys for RequestDismissingSnackbars; subclasses can replace them by
            // overriding SnackbarsToDismiss.
            _snackbarsToDismiss = new[]
            {
                "Details"
            };
        }

        #endregion

        #region Private methods

        private void ItemsBusyHandlerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => IsNoItemsInfoVisible);
        }

        /// <summary>
        /// Keys of the snackbars dismissed by <see cref="RequestDismissingSnackbars"/>.
        /// </summary>
        protected virtual string[] SnackbarsToDismiss => _snackbarsToDismiss;

        #endregion

        #region Public methods

        #region IInitializePortfolioPageViewModel
        /// <inheritdoc />
        public override void ViewStart()
        {
            base.ViewStart();

            // The menu is built before IsBusy is set and the history update is published, and all
            // of this happens before Subscribe raises the refresh interaction.
            TopMenu = CreateTopMenu();

            IsBusy = true;
            ForceHistoryUpdate();
            Subscribe();
        }

        /// <inheritdoc />
        public override void ViewResume()
        {
            base.ViewResume();

            // After ViewStart assigns a new menu, the flag is true, so the first resume keeps that
            // menu and clears the flag. Any later resume then rebuilds the menu.
            if (_topMenuChanged == false)
            {
                TopMenu = CreateTopMenu();
            }

            _topMenuChanged = false;

            Subscribe();
        }

        /// <inheritdoc />
        public override void ViewCreated()
        {
            base.ViewCreated();

            // The logout handler resets status and collections, then clears IsDestructed and
            // Subscribed directly. Clearing the flag this way means the next Subscribe raises the
            // refresh interaction again.
            _logoutSubscriptionToken = Messenger.Subscribe<UserLoggedOutMessage>(_ =>
                {
                    SetToDefaultViewModel();
                    IsDestructed = false;
                    Subscribed = false;
                });

        }

        /// <inheritdoc />
        public override void ViewPause()
        {
            base.ViewPause();
            // Pausing clears all items; Subscribe on resume
            // restores them.
            Unsubscribe();
        }

        /// <inheritdoc />
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // A destroy that is not finishing keeps the items and the subscription state; only a
            // finishing destroy unsubscribes and marks the view model destructed.
            if (viewFinishing == true)
            {
                Unsubscribe();
                IsDestructed = true;
            }

            base.ViewDestroy(viewFinishing);
        }

        /// <inheritdoc />
        public void Subscribe()
        {
            if (Subscribed == false)
            {
                // The refresh interaction is raised once per transition to subscribed; repeated
                // calls while subscribed do nothing.
                RefreshCollectionSubscriptionsInteraction.Raise();
                Subscribed = true;
            }
        }

        /// <inheritdoc />
        public void Unsubscribe()
        {
            if (Subscribed == true)
            {
                // The items are cleared and the flag is reset last, so Subscribe can run again
                // afterwards.
                _openItems.Clear();
                _closedItems.Clear();

                Subscribed = false;
            }
        }

        /// <inheritdoc />
        public virtual void SetToDefaultViewModel()
        {
            // Virtual, so subclasses can reset extra state. The logout handler calls it before
            // clearing the flags.
            ItemsStatus = PortfolioItemStatus.Open;
            _openItems.Clear();
            _closedItems.Clear();
        }

        #region Assosiated TopMenu changes

        /// <inheritdoc/>
        public void UpdateButtonTitles()
        {
            // Rebuilding the menu here sets the changed flag if the new bar differs, so the next
            // ViewResume keeps it instead of rebuilding.
            TopMenu = CreateTopMenu();
        }

        #endregion

        #endregion

        #region Protected methods

        /// <summary>
        /// Will be executed on collection change event. Invokes IsNoItemsInfoVisible RaisePropertyChanged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) =>
            RaisePropertyChanged(() => IsNoItemsInfoVisible);

        /// <summary>
        /// The list's bar: empty unless the list has a more menu.
        /// </summary>
        protected virtual NavigationBarActions CreateTopMenu() => new NavigationBarActions();

        /// <summary>
        /// A bar holding the list's more menu, which the command shows.
        /// </summary>
        protected static NavigationBarActions MoreMenu(NavigationActionItemType type, Func<Task> showMenu) => new NavigationBarActions
        {
            [type] = new NavigationActionItem { ImageName = "more", AccessibilityId = type.ToString(), Command = new MvxAsyncCommand(showMenu) }
        };

        /// <summary>
        /// Called from ViewStart before Subscribe; subclasses can override it to change how the
        /// history refresh is triggered.
        /// </summary>
        protected virtual void ForceHistoryUpdate()
        {
            //This will force VM collection to update
            Messenger.Publish(new PortfolioHistoryUpdatedMessage(this));
        }

        #endregion

        #endregion

        /// <inheritdoc/>
        public void RequestDismissingSnackbars()
        {
            // Publishes a removal request for the keys in SnackbarsToDismiss, which is ["Details"]
            // unless a subclass overrides it.
            Messenger.Publish(new SnackbarRemovalRequestedByKeysMessage<PortfolioItemViewModelBase>(this, SnackbarsToDismiss));
        }
    }
}
