/*
 * Shows a more-actions sheet for the market overview and acts on the option the user picks. The
 * sheet holds a single option, chart settings, marked by a constant id that the switch then
 * matches to open chart settings through the navigate action. The class is partial. Its
 * action-source and busy-handler hooks are overridden with empty bodies and do not call the base,
 * so anything the base does in them does not happen here.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.Analytics;
using FenvaRex.Domain;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.MarketDetails
{
    public partial class MarketOverviewShowMoreActionsMenuCommandBuilder : AsyncGuardedCommandBuilder, IMarketOverviewShowMoreActionsMenuCommandBuilder
    {
        /// <summary>
        /// Id of the chart-settings entry. The same constant builds the option and recognizes it in
        /// the returned choice, so the two places always agree.
        /// </summary>
        private const int NavigateToChartSettingsOptionId = 0;
        private readonly IDialogService _dialogService;
        private readonly INavigateToChartsSettingsAction _navigateToChartsSettingsAction;

        public MarketOverviewShowMoreActionsMenuCommandBuilder
        (
            IDialogService dialogService,
            INavigateToChartsSettingsAction navigateToChartsSettingsAction
        )
        {
            _dialogService = dialogService;
            _navigateToChartsSettingsAction = navigateToChartsSettingsAction;
        }

        /// <summary>
        /// Marks showing the menu as a long operation for the base class's notification handling.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation { get; } = true;

        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }

        protected override void OnBusyHandlerAttached(System.Type busyHandlerType)
        {
        }

        private async Task PerformShowMoreActionsCommand(CancellationToken cancellationToken)
        {
            // The option carries the translation key for its label and two event names from
            // FilterEventNames, and the dialog returns the option that was chosen.
            var selectedOption = await _dialogService.ShowActionSheet
            (
                 new ActionSheetOption(NavigateToChartSettingsOptionId, KnownTranslationKeys.ChartSettingsTitle,
                     FilterEventNames.FullscreenSettingsChartButton,
                     FilterEventNames.FullscreenSettingsChart),
                 cancellationToken
            );

            // The returned option is read directly, so the dialog must give back an option object.
            // Any id other than the chart-settings one falls through the switch and nothing
            // happens.
            var selectedOptionId = selectedOption.Id;
            switch (selectedOptionId)
            {
                case NavigateToChartSettingsOptionId:
                    await _navigateToChartsSettingsAction.NavigateToChartSettings();
                    break;
            }
        }
    }
}
