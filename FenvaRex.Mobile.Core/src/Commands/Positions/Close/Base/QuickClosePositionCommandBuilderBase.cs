/*
 * Base class for quick-close commands that asks the user to confirm before closing. FireAsync
 * shows a yes/no dialog and throws OperationCanceledException on a decline, so a derived command
 * calls it first and goes on only when it returns normally. The confirmation text changes to an
 * unscheduled-closure message only for that market status.
 */
using System;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close.Base
{
    public abstract class QuickClosePositionCommandBuilderBase : AsyncGuardedCommandBuilder<IPOBase>
    {
        /// <summary>
        /// Set once in the constructor and shared with derived commands.
        /// </summary>
        protected readonly IDialogService DialogService;
        protected readonly ILocalizationProvider LocalizationProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected QuickClosePositionCommandBuilderBase(IDialogService dialogService, ILocalizationProvider localizationProvider)
        {
            DialogService = dialogService;
            LocalizationProvider = localizationProvider;
        }

        /// <summary>
        /// The step every quick close takes first: the user confirms closing the item's position(s) (markets carry no
        /// status here, so the standard confirmation text); a decline cancels the command.
        /// </summary>
        protected async Task FireAsync(IPOBase item, CancellationToken cancellationToken = default)
        {
            // A decline throws rather than returning a value, so derived commands stop without
            // checking a result.
            if (await UserCancelsThePositionIsMoving(null))
            {
                // The exception carries the token passed to FireAsync; with the default argument,
                // that token is never cancelled.
                throw new OperationCanceledException(cancellationToken);
            }
        }

        /// <summary>
        /// Returns true when the user did not confirm. Null, as FireAsync passes, does not equal
        /// UnscheduledClosure and falls to the standard message.
        /// </summary>
        private async Task<bool> UserCancelsThePositionIsMoving(MarketStatusSummary? statusSummary)
        {
            string confirmMessage;
            var okLabel = LocalizationProvider["Yes"];
            var cancelLabel = LocalizationProvider["No"];

            if (statusSummary == MarketStatusSummary.UnscheduledClosure)
            {
                confirmMessage = LocalizationProvider["TransactionsCloseMarketIsUnscheduledClosed"];
            }
            else
            {
                confirmMessage = LocalizationProvider["TransactionsConfirmation0"];
            }

            // The dialog has no title: the message and the two localized labels only.
            var userConfirms = (await DialogService.ShowDialog(DialogBuilder.Builder.AddMessage(confirmMessage).AddFirstButton(okLabel).AddSecondButton(cancelLabel).Create()))?.Option == DialogOption.First;

            // userConfirms is true only for a non-null result whose option is First. A null result
            // or the second button both count as a decline, so this returns true.
            return !userConfirms;
        }
    }
}
