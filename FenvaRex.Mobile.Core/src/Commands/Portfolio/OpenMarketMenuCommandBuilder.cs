/*
 * Shows an action sheet for a market with place-trade, chart, market-information and create-alert
 * options, and runs the one the user picks. The place-trade option is filtered out when the market
 * has no price. The chosen option's id is matched against four constants; a null result or an
 * unmatched id runs nothing. Placing a trade first checks the market state and shows an info
 * dialog instead of the trade ticket when the market is phone-only, closed or suspended. The wait
 * for a choice is tied to the command's token.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Common;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.Portfolio
{
    public partial class OpenMarketMenuCommandBuilder : AsyncGuardedCommandBuilder<IMarketHolder>, IOpenMarketMenuCommandBuilder
    {
        /// <summary>
        /// Ids carried by the sheet options and used as case labels in ProcessOption, so they must
        /// stay distinct.
        /// </summary>
        public const int PlaceTradeOptionId = 1;
        public const int OpenChartOptionId = 2;
        public const int OpenMarketInformationOptionId = 3;
        public const int CreateAlertOptionId = 4;

        private readonly IUserRepository _userRepository;
        private readonly IPriceAlertPool _priceAlertPool;
        /// <summary>
        /// _dialogService shows the action sheet; _commonDialogsService shows the info dialogs and
        /// the price-alert overlay.
        /// </summary>
        private readonly IDialogService _dialogService;
        private readonly ICommonDialogsService _commonDialogsService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly INavigateToTradeTicketAction _navigateToTradeTicketAction;
        private readonly INavigateToViewModelAction<FullscreenChartViewModel, IFullscreenChartPrepareParams> _navigateToFullscreenChartAction;
        private readonly INavigateToViewModelAction<MarketOverviewViewModel, IMarketOverviewPrepareParams> _navigateToMarketDetailsAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenMarketMenuCommandBuilder(
            IUserRepository userRepository,
            IPriceAlertPool priceAlertPool,
            IDialogService dialogService,
            ICommonDialogsService commonDialogsService,
            ILocalizationProvider localizationProvider,
            INavigateToTradeTicketAction navigateToTradeTicketAction,
            INavigateToPriceAlertDetailsViewModelAction navigateToPriceAlertDetailsViewModelAction,
            INavigateToViewModelAction<MarketOverviewViewModel, IMarketOverviewPrepareParams> navigateToMarketDetailsAction,
            INavigateToViewModelAction<FullscreenChartViewModel, IFullscreenChartPrepareParams> navigateToFullscreenChartAction)
        {
            _userRepository = userRepository;
            _priceAlertPool = priceAlertPool;
            _dialogService = dialogService;
            _commonDialogsService = commonDialogsService;
            _localizationProvider = localizationProvider;
            _navigateToTradeTicketAction = navigateToTradeTicketAction;
            _navigateToFullscreenChartAction = navigateToFullscreenChartAction;
            _navigateToMarketDetailsAction = navigateToMarketDetailsAction;
        }

        /// <summary>
        /// Overridden to false for this command.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Shows the market's menu and runs the picked option.
        /// </summary>
        protected override Task ExecuteCommandAction(IMarketHolder parameter, CancellationToken cancellationToken = default) =>
            PresentActionsMenu(parameter, cancellationToken);

        /// <summary>
        /// A trade can be placed only on a market that has a price.
        /// </summary>
        private static bool IsEnabled(IMarketHolder marketHolder) => marketHolder.Market.HasPrice;

        /// <summary>
        /// Reached only for the place-trade choice. Phone-only, closed and suspended markets each
        /// get their own localized info dialog and no trade ticket; any other state goes to
        /// PlaceTrade.
        /// </summary>
        private async Task SelectAction(IMarketHolder marketHolder)
        {
            var marketStatus = marketHolder.Market.MarketState;

            if (marketStatus == MarketState.PhoneOnly)
            {
                await _commonDialogsService.ShowInfoDialog(_localizationProvider["MarketPhoneOnlyOnQuickTrade"]);
            }
            else if (marketStatus == MarketState.Close)
            {
                await _commonDialogsService.ShowInfoDialog(_localizationProvider["MarketClosedOnQuickTrade"]);
            }
            else if (marketStatus == MarketState.Suspended)
            {
                await _commonDialogsService.ShowInfoDialog(_localizationProvider["MarketSuspendedOnQuickTrade"]);
            }
            else
            {
                await PlaceTrade(marketHolder);
            }
        }

        private async Task PresentActionsMenu(IMarketHolder marketHolder, CancellationToken cancellationToken)
        {
            // IsEnabled is read once while the sheet is built, so a price that arrives while the
            // sheet is open does not bring the trade option back. With HasPrice false, that option
            // is removed by the Where filter before Create.
            var menuPresentTask = _dialogService.ShowActionSheet(ActionSheetBuilder.Builder.ShowCancelButton(true).AddOption(
                new[]
                {
                        new ActionSheetOptionBase(_localizationProvider["MarketMoreOptionPlaceTrade"], PlaceTradeOptionId, IsEnabled(marketHolder)),
                        new ActionSheetOptionBase(_localizationProvider["MarketMoreOptionOpenChart"], OpenChartOptionId),
                        new ActionSheetOptionBase(_localizationProvider["MarketMoreOptionMarketInformation"], OpenMarketInformationOptionId),
                        new ActionSheetOptionBase(_localizationProvider["MarketMoreOptionCreateAlert"], CreateAlertOptionId),
                }.Where(option => option.IsEnabled).ToArray()).Create());
            // Ties the wait for a menu choice to the command's token so a cancelled command stops
            // waiting instead of hanging on an open sheet.
            var menuTask = menuPresentTask.WaitAsync(cancellationToken);

            // If the token fires first, WaitAsync throws OperationCanceledException and
            // ProcessOption never runs. ConfigureAwait(false) lets the rest of the method continue
            // without the captured context.
            var availableAction = await menuTask.ConfigureAwait(false);

            await ProcessOption(availableAction, marketHolder);
        }

        private async Task ProcessOption(IActionSheetOption availableAction, IMarketHolder marketHolder)
        {
            // A null option runs nothing, and an id matching no case falls through the switch.
            if (availableAction != null)
            {
                switch (availableAction.Id)
                {
                    case PlaceTradeOptionId:
                        await SelectAction(marketHolder);
                        break;
                    case OpenChartOptionId:
                        OpenChart(marketHolder);
                        break;
                    case OpenMarketInformationOptionId:
                        await ShowMarketDetails(marketHolder);
                        break;
                    case CreateAlertOptionId:
                        await OpenCreateAlert(marketHolder);
                        break;
                }
            }
        }

        private async Task PlaceTrade(IMarketHolder marketHolder)
        {
            // Wraps the market in NavigateToTradeTicketParams for the guarded trade-ticket action;
            // reached only after SelectAction ruled out the three blocking states.
            await _navigateToTradeTicketAction.ExecuteGuarded(new NavigateToTradeTicketParams(marketHolder.Market));
        }

        private async Task ShowMarketDetails(IMarketHolder marketHolder)
        {
            // The delegate is stored on the shared injected action and replaces any earlier one,
            // so it is set right before each navigation. It captures marketHolder and gives the
            // view model this market's id with CommandPalette as the active action.
            _navigateToMarketDetailsAction.PrepareParamsAction = vm => vm.Params = new MarketOverviewPrepareParams
            {
                MarketId = marketHolder.MarketId,
                ActiveAction = ActionSource.CommandPalette
            };

            // Runs after the delegate above is in place, so the overview is prepared with this
            // market.
            await _navigateToMarketDetailsAction.NavigateAsync();
        }

        private async Task OpenCreateAlert(IMarketHolder marketHolder)
        {
            // Only the market id is passed to the price-alert overlay.
            await _commonDialogsService.PresentPriceAlertOverlay(marketHolder.MarketId);
        }
    }
}
