/*
 * Shows the upgrade prompt for a version check result that reports an available or required
 * upgrade, and opens the upgrade link if the user picks the first button. Execute builds the
 * dialog with DialogBuilder from localized strings. For a soft upgrade the dialog can be cancelled
 * and has a second button; for a hard upgrade it has neither. A shared dialog task lets a call
 * that arrives while a prompt is open wait on that prompt instead of showing a second one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Interfaces.Login;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Models.Application;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

// ReSharper disable RedundantUsingDirective

namespace FenvaRex.Mobile.Core.Actions.Login
{
    public class ApplicationVersionValidationAction : GuardedAction<IVersionValidationResult>,
                                                      IApplicationVersionValidationAction
    {
        private readonly IDeviceUtilitiesService _deviceUtilitiesService;
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;
        /// <summary>
        /// Set when a prompt is shown and cleared once its answer arrives, so it is non-null only
        /// while a dialog is pending.
        /// </summary>
        private Task<IDialogResult> _dialogTask;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApplicationVersionValidationAction(IDialogService dialogService,
                                                  ILocalizationProvider localizationProvider,
                                                  IDeviceUtilitiesService deviceUtilitiesService)
        {
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            _localizationProvider = localizationProvider ?? throw new ArgumentNullException(nameof(localizationProvider));
            _deviceUtilitiesService = deviceUtilitiesService ?? throw new ArgumentNullException(nameof(deviceUtilitiesService));
        }

        /// <summary>
        /// A soft upgrade may be put off; a hard one offers only the way to the upgrade page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task Execute(IVersionValidationResult parameter, CancellationToken cancellationToken = default)
        {
            // A null parameter or any state other than the two upgrade states ends the call
            // without a dialog.
            if (parameter?.State is not (VersionState.SoftUpgradeAvailable or VersionState.HardUpgradeRequired)) return;

            var isSoftUpgrade = parameter.State == VersionState.SoftUpgradeAvailable;
            var dialog = DialogBuilder.Builder
                .AddMessage(_localizationProvider["NewApplicationVersionAvailable"])
                .AddFirstButton(_localizationProvider["Ok"])
                .SetCancellable(isSoftUpgrade);
            if (isSoftUpgrade) dialog.AddSecondButton(_localizationProvider["NotNow"]);

            // A call that overlaps an open prompt reuses its task, so only one dialog is on screen
            // and every waiting call reads the same answer.
            _dialogTask ??= _dialogService.ShowDialog(dialog.Create());
            var result = await _dialogTask;
            // Cleared so the next version check shows a new dialog instead of the finished one.
            _dialogTask = null;

            // Only the first button leads on, and only when the device reports it can open the
            // URL. The second button, a cancel or a null result leaves the app where it is.
            if (result?.Option == DialogOption.First && await _deviceUtilitiesService.CanOpenUrl(parameter.AppUpgradeUrl))
                await _deviceUtilitiesService.OpenUrl(parameter.AppUpgradeUrl);
        }
    }
}
