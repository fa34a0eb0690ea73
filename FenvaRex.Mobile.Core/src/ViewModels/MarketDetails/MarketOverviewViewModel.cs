/*
 * Drives a market's overview screen: it holds the market and its direction selection, exposes the
 * tabbed content and a fullscreen chart, and ties their lifetimes to the view's lifecycle. Prepare
 * has the navigation parameter write the market and related values into the setters below. Setting
 * the market also starts the watchlist-availability check and re-arms the lazily built fullscreen
 * chart. While the screen is attached, messenger subscriptions refresh quotes and react to tab
 * changes. Resume and pause connect and disconnect the quote stream. Detaching disposes the tabs,
 * the direction selection and the chart if it was built.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.PresentationObjects;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using MvvmCross;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.MarketDetails
{
    public partial class
        MarketOverviewViewModel : ViewModelBase<IMarketOverviewPrepareParams>, IMarketOverviewViewModel
    {
        #region Fields

        private readonly IMarketOnWatchlistAvailableCheckAction _marketOnWatchlistAvailableCheckAction;
        private readonly IAnalyticsService _analyticsService;
        private readonly IUserRepository _userRepository;

        private readonly IMarketDetailsPOFactory _marketDetailsPOFactory;
        private readonly IPriceAlertsPOFactory _priceAlertsPOFactory;
        private readonly ITradingCentralWidgetPOFactory _tradingCentralWidgetPOFactory;
        private readonly IMarketInformationTabPOFactory _marketInformationTabPOFactory;
        private readonly INewsPOFactory _newsPOFactory;
        private readonly IMarketDetailsChartPOFactory _marketDetailsChartPOFactory;

        /// <summary>
        /// Lazy so the chart is only built when FullscreenChartPO is first read; it is null until
        /// Market has been set, so reading FullscreenChartPO earlier throws.
        /// </summary>
        private Lazy<IMarketDetailsChartPO> _fullscreenChartPO;
        private Lazy<IMarketOverviewTabsPO> _tabsPO;

        private IMarketPO _market;
        private IMarketDirectionSelectionPO _marketDirectionSelection;
        private MarketOverviewInitialScreen? _initialScreen;

        #endregion

        #region Properties

        public ICiInteraction ShowSpotlightIfNeededInteraction { get; }

        public IMarketDetailsChartPO FullscreenChartPO => _fullscreenChartPO.Value;

        #endregion

        #region Commands

        public IMvxAsyncCommand MarketOverviewShowMoreActionsMenuCommand { get; }

        #endregion

        #region PropertiesSetters

        /// <summary>
        /// Write-only entry point; each assignment replaces the lazy chart, so a chart already
        /// built for a previous market is no longer returned by FullscreenChartPO.
        /// </summary>
        public IMarketPO Market
        {
            set
            {
                _market = value;
                // The availability check takes a list, so the single market is wrapped in a
                // one-item list.
                _marketOnWatchlistAvailableCheckAction.Run(new List<IMarketPO> { value });
                // The factory lambda reads the _market field when the chart is first requested,
                // not when this Lazy is created.
                _fullscreenChartPO = new Lazy<IMarketDetailsChartPO>(() =>
                    _marketDetailsChartPOFactory.Create(_market));
            }
        }

        public IMarketDirectionSelectionPO MarketDirectionSelection
        {
            set
            {
                _marketDirectionSelection = value;
                // With no argument, RaisePropertyChanged reports the caller's name, so bindings
                // see "MarketDirectionSelection" change.
                RaisePropertyChanged();
            }
        }

        public MarketOverviewInitialScreen? InitialScreen
        {
            set => _initialScreen = value;
        }

        #endregion

        #region PropertiesGetters

        /// <summary>
        /// Built when the view model initializes (MarketOverviewViewModel.Overview.cs).
        /// </summary>
        public IMarketOverviewTabsPO TabsPO => _tabsPO.Value;

        /// <summary>
        /// Prefers the single-line quote price and falls back to the title price. It is null when
        /// either tabs or price object is missing or both candidates are null.
        /// </summary>
        public IPOBase SelectedCollectionItem => TabsPO?.PricePO?.SingleLineQuotePriceAndChangePO ??
                                                 TabsPO?.PricePO?.TitlePricePO;

        #endregion

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketOverviewViewModel(IMarketOnWatchlistAvailableCheckAction marketOnWatchlistAvailableCheckAction,
            IMarketOverviewShowMoreActionsMenuCommandBuilder marketOverviewShowMoreActionsMenuCommandBuilder,
            IAnalyticsService analyticsService,
            IUserRepository userRepository,
            IMarketDetailsPOFactory marketDetailsPOFactory,
            IPriceAlertsPOFactory priceAlertsPOFactory,
            ITradingCentralWidgetPOFactory tradingCentralWidgetPOFactory,
            IMarketInformationTabPOFactory marketInformationTabPOFactory,
            INewsPOFactory newsPOFactory,
            IMarketDetailsChartPOFactory marketDetailsChartPOFactory)
        {
            MarketOverviewShowMoreActionsMenuCommand = marketOverviewShowMoreActionsMenuCommandBuilder.Build();

            _marketOnWatchlistAvailableCheckAction = marketOnWatchlistAvailableCheckAction;
            _analyticsService = analyticsService;
            _userRepository = userRepository;
            _marketDetailsPOFactory = marketDetailsPOFactory;
            _priceAlertsPOFactory = priceAlertsPOFactory;
            _tradingCentralWidgetPOFactory = tradingCentralWidgetPOFactory;
            _marketInformationTabPOFactory = marketInformationTabPOFactory;
            _newsPOFactory = newsPOFactory;
            _marketDetailsChartPOFactory = marketDetailsChartPOFactory;
            // Created once per view model; _ciInteractionFactory comes from the base class.
            ShowSpotlightIfNeededInteraction = _ciInteractionFactory.Create();
        }

        #endregion

        #region Override Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();

            // Kept in _messageSubscriptions alongside the base subscriptions. On any refresh
            // demand it re-requests the quote for the current price object's epic, passing false.
            _messageSubscriptions.Enqueue(_messengerAccessor.Subscribe<RefreshDemandedMessage>(this,
                m => TabsPO.RefreshQuoteForMarketAsync(TabsPO.PricePO.Epic, false)));

            // The method group TabsPO.RefreshAndUpdateStatusInfoFor is bound to the tabs object
            // that exists now, so TabsPO must already be built before events are attached.
            this.SubscribeAllMessenger(this, new IMessageObserver[]{
                new QuoteServiceConnectionStatusObserver(this, TabsPO.RefreshAndUpdateStatusInfoFor)
            });

            _messageSubscriptions.Enqueue(_messengerAccessor.Subscribe<TabSelectedMessage>
            (this, m =>
            {
                // Only the Charts tab can trigger the spotlight; selecting any other tab does
                // nothing here.
                if (m.TabType == MarketOverviewTabType.Charts)
                {
                    RequestShowingSpotlightIfNeeded();
                }
            }));
        }

        /// <summary>
        /// The market's alerts tab lists its alerts while the screen shows, as the alerts screen does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewStart()
        {
            base.ViewStart();
            foreach (var alerts in TabsPO.CollectionItems.OfType<IPriceAlertsPO>())
                alerts.Initialize();
        }

        /// <summary>
        /// Mirrors ViewStart: every price-alerts item that was initialized there is cleaned up
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewEnd()
        {
            base.ViewEnd();
            foreach (var alerts in TabsPO.CollectionItems.OfType<IPriceAlertsPO>())
                alerts.Cleanup();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewResume()
        {
            base.ViewResume();

            RestorePushNotificationIfPossible();
            // Paired with DisconnectDralelia in ViewPause, so the quote connection is only held
            // while the screen is in the foreground.
            QuoteService.ConnectDraleliaIfNeeded();
            // ControlInitialScreen returns an asynchronous result that is not awaited; its
            // exceptions are routed to the view through SubscribeExceptionHandler.
            ControlInitialScreen().SubscribeExceptionHandler(View);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewPause()
        {
            base.ViewPause();

            QuoteService.DisconnectDralelia();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Prepare(IMarketOverviewPrepareParams parameter)
        {
            base.Prepare(parameter);

            // Runs after base preparation; the parameter object writes its values into this view
            // model rather than the view model reading them.
            parameter.Populate(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetachEvents()
        {
            base.OnDetachEvents();

            // Each target is null-checked, so detaching works even when the tabs, the selection or
            // the chart was never created.
            TabsPO?.Dispose();
            _marketDirectionSelection?.Dispose();
            // GetValueIfSet is used rather than Value, so reading the chart here does not build it
            // just so it can be disposed.
            _fullscreenChartPO?.GetValueIfSet()?.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewCreated()
        {
            base.ViewCreated();

            // Writes the field directly, bypassing the setter, so no property-changed notification
            // is raised for this assignment.
            CreateMarketDirectionSelectionPO();
        }

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateMarketDirectionSelectionPO()
        {
            _marketDirectionSelection = _marketDetailsPOFactory.CreateMarketDirectionSelectionPO();
        }
        #endregion
    }
}
