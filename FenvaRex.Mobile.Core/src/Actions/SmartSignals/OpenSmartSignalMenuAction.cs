/*
 * Shows an action sheet for a smart signal and acts on the option the user taps. Execute stores
 * the signal in Parameter, then shows a sheet titled with the localized text for the signal's
 * scheme, offering two options whose ids are the public constants. The dialog service calls
 * ActionSheetOptionTapped with the chosen option. PlaceTradeOptionId runs the
 * navigate-to-trade-from-signal action on the stored signal. OpenChartOptionId opens the
 * full-screen chart for the signal's instrument on a daily timeframe. Any other id throws. The
 * action counts as a long operation, and its action-source and busy-handler hooks are empty
 * overrides.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.SmartSignals.Enum;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Extensions;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;

namespace FenvaRex.Mobile.Core.Actions.SmartSignals
{
    public class OpenSmartSignalMenuAction : GuardedAction<ISmartSignalPO>, IOpenSmartSignalMenuAction
    {
        /// <summary>
        /// These ids come back from the dialog service on a tap, and ActionSheetOptionTapped
        /// switches on them, so the two values must stay distinct.
        /// </summary>
        public const int PlaceTradeOptionId = 1;
        public const int OpenChartOptionId = 2;

        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly INavigateToTradeFromSignalAction _navigateToTradeFromSignalAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenSmartSignalMenuAction(IDialogService dialogService,
                                         ILocalizationProvider localizationProvider, 
                                         INavigateToTradeFromSignalAction navigateToTradeFromSignalAction,
                                         INavigateToViewModelCommandBuilder<FullscreenChartViewModel, IFullscreenChartPrepareParams> navigateToFullscreenChartViewModelCommandBuilder) =>
            (_dialogService, _localizationProvider, _navigateToTradeFromSignalAction) = (dialogService, localizationProvider, navigateToTradeFromSignalAction);
        
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBusyHandlerAttached(Type busyHandlerType)
        {
        }

        /// <summary>
        /// The signal whose menu is shown; the tapped option acts on it.
        /// </summary>
        private ISmartSignalPO Parameter { get; set; }

        /// <summary>
        /// Parameter is set before the sheet appears because the tap callback receives no signal
        /// and reads the signal from this property.
        /// </summary>
        protected override Task Execute(ISmartSignalPO parameter, CancellationToken cancellationToken = default)
        {
            Parameter = parameter;
            return ExecuteInternalAsync(parameter, cancellationToken);
        }

        private async Task ExecuteInternalAsync(ISmartSignalPO smartSignalPO, CancellationToken cancellationToken)
        {
            // Example: scheme name Breakout gives the key Signals_Actions_Breakout_Title.
            var titleKey = $"Signals_Actions_{smartSignalPO.SchemeName}_Title";
            var title = _localizationProvider[titleKey];
            var options = new List<IActionSheetOption>(2)
                          {
                              new ActionSheetOption(PlaceTradeOptionId, CombinedTradeResources.Signal_PlaceTrade_Label),
                              new ActionSheetOption(OpenChartOptionId, CombinedTradeResources.Signal_OpenChart_Label)
                          };
            var tag = new {smartSignalPO};
            // With ConfigureAwait(false), the method may resume off the calling context. Nothing
            // runs after the await, so nothing depends on that context.
            await _dialogService.ShowActionSheetAsync(title, options, ActionSheetOptionTapped, tag)
                                .ConfigureAwait(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task ActionSheetOptionTapped(IActionSheetOption? actionSheetOption)
        {
            // A null option, which the signature allows, returns without doing anything.
            if (actionSheetOption is null)
                return;
            var optionId = actionSheetOption.Id;

            // The chosen task is discarded, not awaited, so this callback returns before the
            // navigation ends and does not observe its exceptions. The default arm throws
            // synchronously from the callback.
            _ = optionId switch
            {
                PlaceTradeOptionId => _navigateToTradeFromSignalAction.ExecuteAsync<object>(Parameter as ISmartSignalPO, CancellationToken.None)
                                                                      .ConfigureAwait(false),
                OpenChartOptionId => ViewModelRequestCommandBuilder.BuildNavigateeViewModelCommandFor<FullscreenChartViewModel, IFullscreenChartPrepareParams>()
                                                                   .SafeExecuteAsync(new FullscreenChartPrepareParams(((dynamic) Parameter).Instrument.SymbolId, ChartTimeframeType.Day))
                                                                   .ConfigureAwait(false),
                _ => throw new InvalidOperationException($"Unsupported option id {actionSheetOption.Id}")
            };
        }
    }
}
