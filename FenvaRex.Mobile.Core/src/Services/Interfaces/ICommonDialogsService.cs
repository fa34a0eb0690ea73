/*
 * Shows common dialogs and waits for the user. Yes/no questions return a Task<bool>, and info
 * dialogs return a plain Task; SimpleYesNoDialog is overloaded for text or a payload, and
 * ShowInfoDialog for a title with a message or a message alone.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ICommonDialogsService
    {
        /// <summary>
        /// The message is optional, so callers may pass none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> AskIfShouldTryAgain(string message = "");

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> SimpleYesNoDialog(string title, string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> SimpleYesNoDialog(IConfirmationDialogPayload confirmationDialogPayload);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task ShowInfoDialog(string title, string message);

        /// <summary>
        /// Takes only a message, with no title.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task ShowInfoDialog(string message);

        /// <summary>
        /// Opens a new price alert on the market of the id given.
        /// </summary>
        Task PresentPriceAlertOverlay(int marketId);
    }
}
