using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Overview;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ViewModels.MarketDetails
{
    /// <summary>
    /// The overview's tabs, its market read by id when it was opened with an id alone, its quotes
    /// stream and the initial tab.
    /// </summary>
    public partial class MarketOverviewViewModel
    {
        private readonly CiInteractionFactory _ciInteractionFactory = new CiInteractionFactory();
        private readonly Queue<MvxSubscriptionToken> _messageSubscriptions = new Queue<MvxSubscriptionToken>();
        private readonly IMarketsRepository _marketsRepository = Mvx.IoCProvider.Resolve<IMarketsRepository>();
        private readonly IPrepareMarketPOOwnerAction _prepareMarketPOOwnerAction = Mvx.IoCProvider.Resolve<IPrepareMarketPOOwnerAction>();

        private IMvxMessenger _messengerAccessor => Messenger;

        private MarketQuoteService QuoteService => new MarketQuoteService(_market);

        private IViewModelBase View => this;

        IMarketPO IMarketPOOwner.Market
        {
            get => _market;
            set => Market = value;
        }

        IMarketDirectionSelectionPO IMarketOverviewViewModel.MarketDirectionSelection
        {
            get => _marketDirectionSelection;
            set => MarketDirectionSelection = value;
        }

        /// <summary>
        /// The tabs are ready before the screen is shown; a market named by its id alone is read
        /// from the markets repository.
        /// </summary>
        protected override async Task InitializeViewModel()
        {
            _tabsPO = new Lazy<IMarketOverviewTabsPO>(CreateTabsPO);

            if (_market == null && NavigationParameter is MarketOverviewPrepareParams { MarketId: > 0 } parameter)
            {
                await LoadMarketAsync(parameter.MarketId);
            }
        }

        private IMarketOverviewTabsPO CreateTabsPO()
        {
            var pricePO = new MarketOverviewPricePO(this, () => LoadMarketAsync(_market.Id));
            var tabs = new MarketOverviewTabsPO(new CiObservableCollection<IPOBase>(new IPOBase[] { pricePO }), _analyticsService)
            {
                PricePO = pricePO
            };
            AddWebPageTabs(tabs);
            return tabs;
        }

        /// <summary>
        /// The market's information and research pages, chart, news (its headlines fetched) and alerts follow its quote, once the market is known;
        /// a market read again is taken by the chart and alerts.
        /// </summary>
        private void AddWebPageTabs(IMarketOverviewTabsPO tabs)
        {
            if (_market?.Market is { } market && tabs.CollectionItems.Count == 1)
            {
                tabs.CollectionItems.Add(_marketInformationTabPOFactory.Create(market));
                tabs.CollectionItems.Add(_tradingCentralWidgetPOFactory.Create(market));
                tabs.CollectionItems.Add(_marketDetailsPOFactory.CreateMarketDetailsPO(_market));
                var newsPO = _newsPOFactory.Build();
                newsPO.Market = market;
                newsPO.FetchHeadlinesAction.ExecuteGuarded(market).SubscribeExceptionHandler(View);
                tabs.CollectionItems.Add(newsPO);
                tabs.CollectionItems.Add(_priceAlertsPOFactory.Create(_market));
            }
            else if (_market != null)
            {
                foreach (var details in tabs.CollectionItems.OfType<IMarketDetailsPO>())
                    details.MarketPO = _market;
                foreach (var alerts in tabs.CollectionItems.OfType<IPriceAlertsPO>())
                    alerts.MarketPO = _market;
            }
        }

        private async Task LoadMarketAsync(int marketId)
        {
            var market = await _marketsRepository.GetMarketById(marketId);
            // A quote read again while shown: the new market's stream takes over from the old one's.
            var shown = _market?.Subscribed == true ? QuoteService : null;
            await _prepareMarketPOOwnerAction.AttachDataContext(this).ExecuteGuarded(market);
            if (shown != null)
            {
                shown.DisconnectDralelia();
                QuoteService.ConnectDraleliaIfNeeded();
            }
            if (_tabsPO?.GetValueIfSet() is { } tabs)
            {
                AddWebPageTabs(tabs);
            }
        }

        private void RequestShowingSpotlightIfNeeded() => ShowSpotlightIfNeededInteraction.Raise();

        /// <summary>
        /// A notification kept for the market shown is taken as shown.
        /// </summary>
        private void RestorePushNotificationIfPossible()
        {
            if (_market != null && Settings.Notification?.MarketId == _market.Id)
            {
                Settings.Notification = null;
            }
        }

        /// <summary>
        /// The tab asked for by the navigation is selected once.
        /// </summary>
        private Task ControlInitialScreen()
        {
            if (_initialScreen is { } initialScreen && (int)initialScreen < TabsPO.CollectionItems.Count)
            {
                TabsPO.SelectedCollectionItem = TabsPO.CollectionItems[(int)initialScreen];
                _initialScreen = null;
            }

            return Task.CompletedTask;
        }
    }
}
