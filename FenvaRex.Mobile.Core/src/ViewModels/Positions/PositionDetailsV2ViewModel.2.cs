/*
 * Shows one cash-equity position and adds the trade buttons, a corporate-action web view and the
 * chart's data on top of its base class. Prepare chooses the button titles and the sell style from
 * whether the market is crypto. The sell and buy commands open the trade ticket, each tagged with
 * its own invocation origin. The chart adapter is pointed at this object in InitializeViewModel,
 * its observers follow the base's attach and detach, and order changes only schedule a chart
 * update. Closing a trade from the chart goes through the callback registered in the constructor
 * to the chart view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Abstractions.PresentationObjects;
using SOLRIRO.Shared.Abstractions.Providers;
using SOLRIRO.Shared.Abstractions.Values;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using SOLRIRO.Markets.Contracts.Services;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
    public class PositionDetailsV2ViewModel : PositionDetailsViewModelBase<ICashEquityPositionDetailsParams>, IPositionDetailsV2ViewModel, ICryptoDisclaimerViewModel, IDisclaimerViewModel, IChartDataSource
    {
        private readonly INavigateToTradeTicketAction _navigateToTradeTicketAction;
        private readonly ICustomSourceChartDataAdapter _chartDataAdapter;
        private readonly ICryptoDisclaimerProvider _cryptoDisclaimerProvider;
        /// <summary>
        /// Read once in the constructor; when it is null or empty, HasCorporateAction stays false
        /// whatever the market says.
        /// </summary>
        private readonly string _corporateActionLink;

        private IMvxAsyncCommand _navigateToSellCommand;
        private IMvxAsyncCommand _navigateBuyMoreCommand;
        private IMvxAsyncCommand _navigateToCorporateActionWebViewCommand;
        private string _sellButtonTitle;
        private ButtonStyle _sellButtonStyle;
        private string _buyButtonTitle;

        public PositionDetailsV2ViewModel(
            INavigateToTradeTicketAction navigateToTradeTicketAction,
            IRefreshPositionCommandBuilder refreshPositionCommandBuilder,
            ICustomSourceChartDataAdapter customSourceChartDataAdapter,
            ITransactionSummaryPOPortfolioFactory transactionSummaryPOFactory,
            IUserRepository userRepository,
            ICheckForPositionDetailsRefreshAction checkForPositionDetailsRefreshAction,
            IWaitForPositionUpdateAction waitForPositionUpdateAction,
            IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor,
            IPerformanceKPIService performanceKpiService,
            IOpenPositionsPool openPositionsPool,
            IUpdateOrClosePositionCommandBuilder updateOrClosePositionCommandBuilder,
            IChartContainerPOFactory chartContainerPOFactory,
            ICryptoDisclaimerProvider cryptoDisclaimerProvider,
            IConnectivityWatcher connectivityWatcher,
            IMarketPriceObserver marketPriceObserver,
            IInterestingItemsRepository interestingItemsRepository,
            IMarginObserver marginObserver,
            IPnLObserver pnLObserver,
            IMarketPOFactory marketPOFactory)
            : base(
                refreshPositionCommandBuilder,
                transactionSummaryPOFactory,
                userRepository,
                checkForPositionDetailsRefreshAction,
                waitForPositionUpdateAction,
                activeOrdersDraleliaUpdatesListenerProcessor,
                performanceKpiService,
                openPositionsPool,
                updateOrClosePositionCommandBuilder,
                chartContainerPOFactory,
                connectivityWatcher,
                marketPriceObserver,
                marginObserver,
                pnLObserver,
                marketPOFactory)
        {
            _navigateToTradeTicketAction = navigateToTradeTicketAction;
            _chartDataAdapter = customSourceChartDataAdapter;
            _cryptoDisclaimerProvider = cryptoDisclaimerProvider;
            _corporateActionLink = interestingItemsRepository.GetItem("FNZPortal");
            // Registered at construction, so close taps on the chart reach CloseChartTrade for the
            // whole life of this object.
            ChartContainerPO.SetCloseTradeAction(CloseChartTrade);
        }

        #region IDisclaimerViewModel

        /// <summary>
        /// The disclaimer is tied to crypto markets only, and ProceedsDisclaimer has no text here.
        /// </summary>
        public bool IsDisclaimerVisible => Market.IsCryptoMarket();
        public string ProceedsDisclaimer => null;

        /// <summary>
        /// Built on first read and cached. The ticket opens as a sell prefilled with the quantity
        /// shown in the V2 summary.
        /// </summary>
        public IMvxAsyncCommand NavigateToSellCommand => _navigateToSellCommand ?? (_navigateToSellCommand = new MvxAsyncCommand(async () =>
        {
            await _navigateToTradeTicketAction.AttachInvocationOrigin(InvocationOrigin.PositionDetailsSell)
            .ExecuteGuarded(new NavigateToTradeTicketParams(Market, Domain.Enums.Direction.Sell, PositionDetailsV2SummaryPO.Quantity.Value));
        }));

        public string SellButtonTitle
        {
            get => _sellButtonTitle;
            set
            {
                // Unchanged values return early so bindings get no redundant change notice; the
                // other setters follow the same pattern.
                if (string.Equals(_sellButtonTitle, value)) return;
                _sellButtonTitle = value;
                RaisePropertyChanged(() => SellButtonTitle);
            }
        }

        public ButtonStyle SellButtonStyle
        {
            get => _sellButtonStyle;
            set
            {
                if (_sellButtonStyle == value) return;
                _sellButtonStyle = value;
                RaisePropertyChanged(() => SellButtonStyle);
            }
        }

        public string BuyButtonTitle
        {
            get => _buyButtonTitle;
            set
            {
                if (string.Equals(_buyButtonTitle, value)) return;
                _buyButtonTitle = value;
                RaisePropertyChanged(() => BuyButtonTitle);
            }
        }

        /// <summary>
        /// Unlike sell, no quantity is passed, so the ticket opens as a buy for the market alone.
        /// </summary>
        public IMvxAsyncCommand NavigateToBuyMoreCommand => _navigateBuyMoreCommand ?? (_navigateBuyMoreCommand = new MvxAsyncCommand(async () =>
        {
            await _navigateToTradeTicketAction.AttachInvocationOrigin(InvocationOrigin.PositionDetailsBuyMore)
            .ExecuteGuarded(new NavigateToTradeTicketParams(Market, Domain.Enums.Direction.Buy));
        }));

        public IMvxAsyncCommand NavigateToCorporateActionWebViewCommand => _navigateToCorporateActionWebViewCommand ?? (_navigateToCorporateActionWebViewCommand = new MvxAsyncCommand(async () =>
        {
            // Without a stored user there is no token to hand over, so the command quietly does
            // nothing.
            if (!UserRepository.TryGetUser(out var user))
            {
                return;
            }
            var token = user.TokenForCurrentClientAccountId;

            // A market with no corporate action id passes 0.
            var corporateActionId = Market.CorporateActionId.GetValueOrDefault();
            // The web view gets the localised title, the account token, the link read at
            // construction and the id.
            await NavigationService.Navigate<CorporateActionWebBrowserViewModel, CorporateActionWebBrowserPrepareParams>(
                new CorporateActionWebBrowserPrepareParams(
                    LocalizationProvider["CorporateAction"],
                    token, _corporateActionLink,
                    corporateActionId));
        }));

        public IZeroHashDisclaimerPO ZeroHashDisclaimer => _cryptoDisclaimerProvider.Disclaimer;

        public string CorporateActionMessage => LocalizationProvider["CorporateActionMessage"];

        /// <summary>
        /// Both an id on the market and a non-empty link are needed; either one alone gives false.
        /// </summary>
        public bool HasCorporateAction => Market.CorporateActionId.HasValue && !string.IsNullOrEmpty(_corporateActionLink);

        #endregion

        /// <summary>
        /// Uses as, so this is null when the summary built by CreateTransactionSummaryPO is not the
        /// V2 kind.
        /// </summary>
        private IPositionDetailsV2SummaryPO PositionDetailsV2SummaryPO => TransactionSummaryPO as IPositionDetailsV2SummaryPO;

        #region Lifecycle

        /// <summary>
        /// Runs base.Prepare first and then reads Market. A crypto market gets the CloseTrade and
        /// TradeAgain texts with the crypto secondary style; any other market gets
        /// PositionDetailsSell and BuyMore with the plain secondary style.
        /// </summary>
        public override void Prepare(ICashEquityPositionDetailsParams parameter)
        {
            base.Prepare(parameter);
            if (Market.IsCryptoMarket())
            {
                SellButtonTitle = LocalizationProvider["CloseTrade"];
                BuyButtonTitle = LocalizationProvider["TradeAgain"];
                SellButtonStyle = ButtonStyle.CryptoSecondary;
            }
            else
            {
                SellButtonTitle = LocalizationProvider["PositionDetailsSell"];
                BuyButtonTitle = LocalizationProvider["BuyMore"];
                SellButtonStyle = ButtonStyle.Secondary;
            }
        }

        protected override async Task InitializeViewModel()
        {
            await base.InitializeViewModel();

            // Set after the base has initialised, so the adapter reads orders, positions and
            // precision from this object through IChartDataSource.
            _chartDataAdapter.SetSource(this);
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();

            // Chart observers are attached and detached together with the base's events, so they
            // only run while the base is listening.
            _chartDataAdapter.AttachObservers();
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();

            _chartDataAdapter.DetachObservers();
        }
        #endregion
        
        protected override bool CheckIsDirty()
        {
            // Always reports no unsaved changes.
            return false;
        }

        protected override void Refresh()
        {
            // A refresh here only reloads the items.
            RefreshItems();
        }

        #region Transaction Summary PO

        protected override IPositionDetailsSummaryPO CreateTransactionSummaryPO()
        {
            // The summary is built in the V2 layout from the position aggregate and the IsNfaUser
            // flag.
            return TransactionSummaryPOFactory.CreateForV2PositionDetails(PositionsAggregate, IsNfaUser);
        }

        #endregion

        #region IChartContainerViewModelBase

        protected override void OnOrderChanged()
        {
            // An order change only schedules a chart update through the adapter instead of
            // redrawing at once.
            _chartDataAdapter.ScheduleChartUpdate();
        }

        #endregion

        #region IChartDataSource

        /// <summary>
        /// Returns a fresh empty list on each call, so this chart shows no orders.
        /// </summary>
        public IList<IChartOrder> GetChartOrders() => new List<IChartOrder>();

        public int GetMarketPrecision() => Market.GetPricePrecision();

        /// <summary>
        /// Maps every position in the aggregate to a chart position, passing the PnL provider
        /// through, and enables closing on each one. An aggregate with no positions gives an empty
        /// list.
        /// </summary>
        public IList<IChartPosition> GetChartPositions(Func<PositionId, Money?> pnlProvider)
        {
            return PositionsAggregate.Positions.Select(s =>
            {
                var chartPo = s.ToChartPosition(pnlProvider);
                chartPo.CloseEnabled = true;
                return chartPo;
            }).ToList();
        }

        #endregion

        private void CloseChartTrade(int transactionId)
        {
           // Started without awaiting; the close is tagged as coming from the chart.
           MarketChartViewModel.CloseTransaction(transactionId, CloseChartOrderSource.Chart).FireAndForget();
        }
    }
}
