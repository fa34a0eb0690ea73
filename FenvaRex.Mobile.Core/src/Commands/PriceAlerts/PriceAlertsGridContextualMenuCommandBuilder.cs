/*
 * Shows the contextual menu of the price alerts grid as an action sheet with two entries. The
 * first is a localized add-alert entry. The second is a fixed "Manage notifications" entry built
 * with the id default and false. After the sheet returns, the chosen option's id is compared with
 * AddPriceAlertOptionId, and on a match the screen's add-alert command runs. No other choice leads
 * anywhere from this command.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics;
using FenvaRex.Mobile.BackdoorsLog;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Views;
using MvvmCross.ViewModels;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts
{
    public partial class PriceAlertsGridContextualMenuCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IPriceAlertsViewModel>, IPriceAlertsGridContextualMenuCommandBuilder
    {
        /// <summary>
        /// The id given to the add-alert entry and the only id the result is checked against.
        /// </summary>
        public const int AddPriceAlertOptionId = 0;
        public const int ManageNotificationOptionId = 1;

        /// <summary>
        /// Source of the action sheet; its awaited result is the chosen option, or null.
        /// </summary>
        private readonly IDialogService _dialogService;

        private readonly IMvxNavigationService _navigationService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertsGridContextualMenuCommandBuilder(IDialogService dialogService, IMvxNavigationService navigationService)
        {
            _dialogService = dialogService;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Reports false, so the base class is not asked to show its long-operation notice while
        /// the sheet is open.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The sheet is built fresh on each execution, so the localized title is read each time
            // it opens.
            IActionSheetOption selectedOption = await _dialogService.ShowActionSheet(ActionSheetBuilder.Builder.AddOption(new[]
            {
                new ActionSheetOptionBase(LocalizationProvider?["AddPriceAlert"], AddPriceAlertOptionId),
                new ActionSheetOptionBase("Manage notifications", default, false)
            }).Create());

            // The token is passed on, though the method it reaches does not use it.
            await OpenSelectedTabIfRequired(selectedOption, cancellationToken);
        }

        /// <summary>
        /// The add-alert option runs the screen's add-alert command; no choice (or a disabled one) does nothing.
        /// </summary>
        private Task OpenSelectedTabIfRequired(IActionSheetOption selectedOption, CancellationToken cancellationToken)
        {
            // The null-conditional handles a dismissed sheet: a null option gives a null id, which
            // never equals 0, so nothing runs.
            if (selectedOption?.Id == AddPriceAlertOptionId)
            {
                // Runs the screen's own command with a null parameter, so adding an alert follows
                // that command's flow, not this one's.
                DataContext.AddAlertContextCommand.Execute(null);
            }

            // All work is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }
    }
}
