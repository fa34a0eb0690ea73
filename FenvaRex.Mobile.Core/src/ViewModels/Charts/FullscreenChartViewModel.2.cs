/*
 * Fullscreen chart view model that holds a mini trade ticket view model alongside the chart.
 * Prepare takes the market and invocation origin from the navigation parameter, loads the ticket,
 * turns on take-profit and stop-loss lines and points the chart data adapter at the market. The
 * view lifecycle drives further work: pause dismisses snackbars and cancels the KPI chart
 * measurement, resume schedules a chart update, end notifies the in-app review service, and attach
 * and detach are passed on to the adapter and the ticket. CurrentTransactionType links bindings to
 * the ticket's segment, and Inject must supply the close command builder before Prepare runs.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Interfaces;
using FenvaRex.Mobile.Core.Commands.Charts.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Chart;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using System;
using FenvaRex.Domain.Adapter.Extensions;
using FenvaRex.Domain.Extensions;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.ViewModels.Charts
{
    public partial class FullscreenChartViewModel : ChartContainerViewModelBase<IFullscreenChartPrepareParams>, IFullscreenChartViewModel, IInjector<ICloseMiniTradeTicketCommandBuilder>
    {
        private readonly IMvxViewModelLoader _viewModelLoader;
        private readonly ITrackFullChartOpenedAction _trackFullChartOpenedAction;
        private readonly IPerformanceKPIService _performanceKpiService;
        private readonly IUserRepository _userRepository;
        private readonly IGetAllOrdersAndPositionsChartDataForExtendedAdapter _chartDataAdapter;
        private readonly INavigateToChartsSettingsAction _navigateToChartSettingsAction;
        private readonly IInAppReviewService _inAppReviewService;
        /// <summary>
        /// Set by Inject rather than by the constructor; CloseMiniTradeTicketCommand builds from it
        /// on first read, so that read needs Inject to have run.
        /// </summary>
        private ICloseMiniTradeTicketCommandBuilder _closeMiniTradeTicketCommandBuilder;
        private IMvxCommand _closeMiniTradeTicketCommand;
        private IMvxAsyncCommand _openSettingsCommand;
        /// <summary>
        /// Set in Prepare: Landscape makes the settings command ask for a maximized chart, and
        /// LandscapeChange sets OpenedOnOrientationChange.
        /// </summary>
        private InvocationOrigin _invocationOrigin;
        private IMarket _market;
        private bool _isMiniTradeTicketOpen;
        private bool _openedOnOrientationChange;
        private IMiniTradeTicketViewModel _miniTradeTicketBaseViewModel;

        public FullscreenChartViewModel(INavigateToChartsSettingsAction navigateToChartSettingsActionAction,
            IMvxViewModelLoader viewModelLoader, ITrackFullChartOpenedAction trackFullChartOpenedAction,
            IPerformanceKPIService performanceKpiService, IUserRepository userRepository, IChartContainerPOFactory chartContainerPOFactory,
            IGetAllOrdersAndPositionsChartDataForExtendedAdapter chartDataAdapter, IInAppReviewService inAppReviewService)
            : base(chartContainerPOFactory)
        {
            _viewModelLoader = viewModelLoader;
            // The tracking action carries this view model as its data context and the Push origin;
            // the null-conditional calls leave the field null when no action is given.
            _trackFullChartOpenedAction = trackFullChartOpenedAction
                ?.AttachDataContext(this)
                ?.AttachInvocationOrigin(InvocationOrigin.Push);
            _navigateToChartSettingsAction = navigateToChartSettingsActionAction?.AttachInvocationOrigin(InvocationOrigin.Mapping)?.AttachActionSource(ActionSource.UIInteraction);
            _performanceKpiService = performanceKpiService;
            _userRepository = userRepository;
            _chartDataAdapter = chartDataAdapter;
            _inAppReviewService = inAppReviewService;

            // Closing a trade from the chart container goes through CloseChartTrade, which passes
            // the transaction id on to the market chart.
            ChartContainerPO.SetCloseTradeAction(CloseChartTrade);
        }

        /// <summary>
        /// Builds a new array on each read, holding the snackbar keys the messenger is asked to
        /// dismiss when the view pauses.
        /// </summary>
        private static string[] SnackbarsToDismiss => new[]
        {
            "CloseChartTradeError",
            "OrderHasBeenCancelled",
            "OrderV2HasBeenCancelled",
            "PositionClosedSuccessfully",
            "QuickClosePositionMarketCloseError"
        };

        public IMarket Market
        {
            get => _market;
            private set
            {
                if (Equals(_market, value))
                    return;

                _market = value;
                // Visibility is derived from Market, so its change is raised as well.
                RaisePropertyChanged(() => IsMiniTradeTicketVisibility);
                RaisePropertyChanged(() => Market);
            }
        }

        public bool IsMiniTradeTicketOpen
        {
            get => _isMiniTradeTicketOpen;
            set
            {
                if (_isMiniTradeTicketOpen == value)
                    return;

                _isMiniTradeTicketOpen = value;
                RaisePropertyChanged(() => CurrentTransactionType);
                RaisePropertyChanged(() => IsMiniTradeTicketOpen);
            }
        }

        /// <summary>
        /// Hidden for knockout markets, crypto markets and logged-in cash-equity users; Market is
        /// dereferenced without a check, so Prepare must have set it before this is read.
        /// </summary>
        public bool IsMiniTradeTicketVisibility =>
            !Market.IsKnockout
            && !Market.IsCryptoMarket()
            && !_userRepository.IsCashEquityUserLoggedIn();

        public bool OpenedOnOrientationChange
        {
            get => _openedOnOrientationChange;
            set
            {
                if (_openedOnOrientationChange == value)
                    return;

                _openedOnOrientationChange = value;
                RaisePropertyChanged(() => OpenedOnOrientationChange);
            }
        }

        /// <summary>
        /// Built once on first read; a Landscape origin requests a maximized chart in the settings
        /// parameter, and any other origin passes null.
        /// </summary>
        public IMvxAsyncCommand OpenSettingsCommand => _openSettingsCommand ??= new MvxAsyncCommand(() =>
        {
            ChartSize? chartSize = _invocationOrigin == InvocationOrigin.Landscape
                ? ChartSize.Maximized
                : null;
            return _navigateToChartSettingsAction.ExecuteGuarded(new ChartSettingsViewModelParameter(chartSize));
        });

        public IMvxCommand CloseMiniTradeTicketCommand => _closeMiniTradeTicketCommand ??= _closeMiniTradeTicketCommandBuilder.BuildCommand();

        public IMiniTradeTicketViewModel MiniTradeTicketBaseViewModel
        {
            get => _miniTradeTicketBaseViewModel;
            private set
            {
                if (Equals(_miniTradeTicketBaseViewModel, value))
                    return;

                _miniTradeTicketBaseViewModel = value;
                RaisePropertyChanged(() => CurrentTransactionType);
                RaisePropertyChanged(() => MiniTradeTicketBaseViewModel);
            }
        }

        /// <summary>
        /// Edit whenever the ticket is closed, otherwise the ticket's current segment. Setting a
        /// different value opens the ticket on that segment only when CanOpenMiniTradeTicket allows
        /// it. The change notification is raised either way, so a refused binding, for example one
        /// set while a quote is in progress, re-reads the unchanged value.
        /// </summary>
        public TransactionGeneralType CurrentTransactionType
        {
            get => IsMiniTradeTicketOpen
                ? MiniTradeTicketBaseViewModel.CurrentSegment
                : TransactionGeneralType.Edit;

            set
            {
                if (CurrentTransactionType == value)
                    return;

                if (CanOpenMiniTradeTicket())
                {
                    MiniTradeTicketBaseViewModel.CurrentSegment = value;
                    IsMiniTradeTicketOpen = true;
                }

                RaisePropertyChanged(() => CurrentTransactionType);
            }
        }

        /// <summary>
        /// The fullscreen chart always reports the maximized size to the base container.
        /// </summary>
        protected override ChartSize ChartSize => ChartSize.Maximized;

        public void RequestDismissingSnackbars() =>
            Messenger.RequestDismissingSnackbar(this, SnackbarsToDismiss);

        public override void Prepare(IFullscreenChartPrepareParams parameter)
        {
            // NavigationParameter is read only after base.Prepare has run with the given
            // parameter.
            base.Prepare(parameter);

            Market = NavigationParameter.Market;
            _invocationOrigin = NavigationParameter.InvocationOrigin;

            // True only when the screen was reached through a landscape change.
            OpenedOnOrientationChange = _invocationOrigin == InvocationOrigin.LandscapeChange;

            // Loading the ticket reads CloseMiniTradeTicketCommand, so Inject must already have
            // run.
            LoadMiniTradeTicketViewModel(Market);

            MarketChartViewModel.ShouldShowTakeProfitAndStopLossForOrders = true;
            MarketChartViewModel.ShouldShowTakeProfitAndStopLossForPositions = true;

            _chartDataAdapter.SetMarket(Market);
        }

        public override void ViewPause()
        {
            base.ViewPause();
            RequestDismissingSnackbars();
            // Ends the chart measurement begun in InitializeViewModel.
            _performanceKpiService.CancelMeasureChart();
        }

        public override void ViewResume()
        {
            base.ViewResume();
            _chartDataAdapter.ScheduleChartUpdate();
        }

        /// <summary>
        /// As async void, this is not awaited by its caller; base.ViewEnd runs first and the review
        /// handler is awaited after it.
        /// </summary>
        public override async void ViewEnd()
        {
            base.ViewEnd();
            await _inAppReviewService.HandlePositiveAction();
        }

        public void Inject(ICloseMiniTradeTicketCommandBuilder service)
        {
            _closeMiniTradeTicketCommandBuilder = service;
            // The builder gets this view model as its data context before any command is built
            // from it.
            _closeMiniTradeTicketCommandBuilder.AttachDataContext(this);
        }

        public override void OnAttachEvents()
        {
            base.OnAttachEvents();
            // Adapter observers follow the attach and detach lifecycle pairs, so both must stay in
            // step; the mini ticket the chart hosts shows with it.
            _chartDataAdapter.AttachObservers();
            // Null-conditional because loading may not produce an IMiniTradeTicketViewModel.
            MiniTradeTicketBaseViewModel?.OnAttachEvents();
        }

        public override void OnDetachEvents()
        {
            base.OnDetachEvents();
            _chartDataAdapter.DetachObservers();
            MiniTradeTicketBaseViewModel?.OnDetachEvents();
        }

        protected override async Task InitializeViewModel()
        {
            // Tracking is not awaited, so it does not delay initialisation.
            _trackFullChartOpenedAction.ExecuteGuarded()
                .FireAndForget();

            // Measurement starts before base initialisation, so the measured span includes it.
            _performanceKpiService.StartMeasureChart();
            await base.InitializeViewModel();

        }

        private void CloseChartTrade(int transactionId)
        {
            // Not awaited, so CloseChartTrade returns before the close finishes.
            MarketChartViewModel.CloseTransaction(transactionId)
                .FireAndForget();
        }

        private void LoadMiniTradeTicketViewModel(IMarket market)
        {
            var miniTradePrepareParams = new TransactionPrepareParams(market);

            // Loaded with the market wrapped in TransactionPrepareParams and default for the
            // remaining two arguments.
            var miniTradeTicketViewModel = _viewModelLoader.LoadViewModel<ITransactionPrepareParams>(
                    new MvxViewModelRequest<IMiniTradeTicketViewModel>(),
                    miniTradePrepareParams,
                    default,
                    default);

            // The as cast yields null for any other result type, which leaves the ticket unset and
            // skips the command hookup below.
            MiniTradeTicketBaseViewModel = miniTradeTicketViewModel as IMiniTradeTicketViewModel;

            if (MiniTradeTicketBaseViewModel != null)
                MiniTradeTicketBaseViewModel.PerformInsteadOfCloseCommand = CloseMiniTradeTicketCommand;
        }

        /// <summary>
        /// True when the ticket is closed; when it is open, true only if no trade has failed and no
        /// quote is in progress, so an open ticket with a running quote gives false.
        /// </summary>
        private bool CanOpenMiniTradeTicket()
            => !IsMiniTradeTicketOpen
               || !(MiniTradeTicketBaseViewModel.HasTransactionFailed
                    || MiniTradeTicketBaseViewModel.TradeQuoteInProgress);
    }
}
