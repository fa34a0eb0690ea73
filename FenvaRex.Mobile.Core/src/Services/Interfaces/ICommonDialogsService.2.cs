/*
 * Common dialogs: a try-again prompt and yes/no questions that return a bool, and info dialogs
 * returned as a Task.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ICommonDialogsService
    {
        /// <summary>
        /// message defaults to an empty string when left out.
        /// </summary>
        Task<bool> AskIfShouldTryAgain(string message = "");
        Task<bool> SimpleYesNoDialog(string title, string message);
        Task<bool> SimpleYesNoDialog(IConfirmationDialogPayload confirmationDialogPayload);
        Task ShowInfoDialog(string title, string message);
        Task ShowInfoDialog(string message);
    }
}
