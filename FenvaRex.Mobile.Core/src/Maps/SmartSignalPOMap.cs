/*
 * Registers a single Mapster configuration from SmartSignalData to SmartSignalPO in which nearly
 * every visual field is picked by testing whether Status equals Fulfilled. A fulfilled signal gets
 * opacity 1, the check icon, a 12px icon margin and high-significance title text. Any other status
 * gets opacity 0.4, the close icon, a 13.5px margin and medium-significance text. The tap command
 * is also chosen by status, and the mapping fills exactly one of the two command properties for
 * each signal.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Maps streamed signal data to a SmartSignalPO, choosing styling and the tap command by
    /// whether the signal is fulfilled.
    /// </summary>
    public class SmartSignalPOMap : IMap
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        /// <summary>
        /// Builds the command for signals that are not fulfilled. Create runs inside the mapping
        /// lambda, so each mapped signal gets its own command built from its Id.
        /// </summary>
        private readonly IOpenSmartSignalMenuAction _openSmartSignalMenuAction;
        /// <summary>
        /// Builds the trade command for fulfilled signals from the signal's price holder and its
        /// raw TriggerPrice. The displayed TriggerPrice property takes the already formatted text
        /// instead.
        /// </summary>
        private readonly INavigateToTradeFromSignalAction _navigateToTradeFromSignalAction;

        public SmartSignalPOMap(
            IFormattedDecimalFactory formattedDecimalFactory,
            IOpenSmartSignalMenuAction openSmartSignalMenuAction,
            INavigateToTradeFromSignalAction navigateToTradeFromSignalAction)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            _openSmartSignalMenuAction = openSmartSignalMenuAction;
            _navigateToTradeFromSignalAction = navigateToTradeFromSignalAction;
        }

        public void Register()
        {
            // Each conditional Map below is applied only when its condition holds. For a fulfilled
            // signal the mapping leaves UnfulfilledSignalTaskCommand untouched, and for any other
            // status it leaves NavigateToTradeFromSignalTaskCommand untouched. SignalStyleClass
            // and CenterColumnStyleClass are the same for every status.
            TypeAdapterConfig<Domain.Models.Dralelia.SmartSignalData, SmartSignalPO>
                .NewConfig()
                .Map(destination => destination.SignalId, source => source.Id)
                .Map(destination => destination.Opacity, source => source.Status == Domain.Models.SmartSignals.Enums.Status.Fulfilled ? 1 : 0.4)
                .Map(destination => destination.SignalTitle, source => source.SignalMessage)
                .Map(destination => destination.TriggerPrice, source => source.FormattedTriggerPrice)
                .Map(destination => destination.StatusIconMarginLeft, source => source.Status == Domain.Models.SmartSignals.Enums.Status.Fulfilled ? "12px" : "13.5px")
                .Map(destination => destination.StatusIcon, source => source.Status == Domain.Models.SmartSignals.Enums.Status.Fulfilled ? @"#specticon-check" : @"#specticon-close")
                .Map(destination => destination.StatusIconStyleClass, source => source.Status == Domain.Models.SmartSignals.Enums.Status.Fulfilled ? @"need-shadow" : @"need-shadow x-small")
                .Map(destination => destination.SignalStyleClass, source => "likethemes-colour-mode-page-background")
                .Map(destination => destination.SignalTitleStyleClass, source => source.Status == Domain.Models.SmartSignals.Enums.Status.Fulfilled ? "likethemes-colour-mode-text-high-significance" : "likethemes-colour-mode-text-medium-significance")
                .Map(destination => destination.SignalSubtextStyleClass, source => source.Status == Domain.Models.SmartSignals.Enums.Status.Fulfilled ? "likethemes-colour-mode-text-negative-significance" : "likethemes-colour-mode-text-medium-significance")
                .Map(destination => destination.LeftColumnStyleClass, source => source.Status == Domain.Models.SmartSignals.Enums.Status.Fulfilled ? "likethemes-colour-mode-text-high-significance" : "likethemes-colour-mode-text-medium-significance")
                .Map(destination => destination.CenterColumnStyleClass, source => "likethemes-colour-mode-text-medium-significance")
                .Map(destination => destination.NavigateToTradeFromSignalTaskCommand, source => _navigateToTradeFromSignalAction.Create(source.DraleliaMarketPriceHolder, source.TriggerPrice),
                     condition => condition.Status == Domain.Models.SmartSignals.Enums.Status.Fulfilled)
                .Map(destination => destination.UnfulfilledSignalTaskCommand, source => _openSmartSignalMenuAction.Create(source.Id),
                     condition => condition.Status != Domain.Models.SmartSignals.Enums.Status.Fulfilled);
        }
    }
}
