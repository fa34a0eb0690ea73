/*
 * Builds localized Yes/No, Try again/Cancel and Ok dialogs and shows each one through the dialog
 * service on the main thread, turning the user's choice into a bool. Every public method ends in
 * Ask, which wraps the display in the main-thread dispatcher and reports true only when the first
 * button was chosen. Info dialogs await that same path but drop the result, so their task finishes
 * only once the dialog is closed.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Base;
using System;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration]
    public partial class CommonDialogsService : ICommonDialogsService
    {
        private readonly IMvxMainThreadAsyncDispatcher _threadAsyncDispatcher;
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;

        public CommonDialogsService(ILocalizationProvider localizationProvider, IMvxMainThreadAsyncDispatcher threadAsyncDispatcher, IDialogService dialogService)
        {
            _threadAsyncDispatcher = threadAsyncDispatcher;
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// Shown on the main thread; true when Yes was tapped, false for No or a dismissal.
        /// </summary>
        public Task<bool> SimpleYesNoDialog(string title, string message) =>
            Ask(DialogBuilder.Builder.AddTitle(title).AddMessage(message).AddFirstButton(_localizationProvider["Yes"]).AddSecondButton(_localizationProvider["No"]).Create());

        /// <summary>
        /// Only Title and Message are read from the payload. A null payload throws
        /// NullReferenceException before any dialog is built.
        /// </summary>
        public Task<bool> SimpleYesNoDialog(IConfirmationDialogPayload confirmationDialogPayload) =>
            SimpleYesNoDialog(confirmationDialogPayload.Title, confirmationDialogPayload.Message);

        /// <summary>
        /// Same as SimpleYesNoDialog with Try again / Cancel; an empty message shows the default
        /// try-again text. True means Try again was tapped.
        /// </summary>
        public Task<bool> AskIfShouldTryAgain(string message = "") =>
            Ask(DialogBuilder.Builder.AddMessage(string.IsNullOrEmpty(message) ? _localizationProvider["DefaultTryAgainMessage"] : message)
                .AddFirstButton(_localizationProvider["TryAgain"]).AddSecondButton(_localizationProvider["Cancel"]).Create());

        public async Task ShowInfoDialog(string title, string message)
        {
            // Ask is awaited only so the returned task completes after the single Ok button or a
            // dismissal. Its bool is thrown away.
            await Ask(DialogBuilder.Builder.AddTitle(title).AddMessage(message).AddFirstButton(_localizationProvider["Ok"]).Create());
        }

        public Task ShowInfoDialog(string message) => ShowInfoDialog(null, message);

        /// <summary>
        /// The result is stored in a captured local because the dispatcher runs a Task-returning
        /// delegate with no value of its own. The local is read only after the awaited dispatch has
        /// finished.
        /// </summary>
        private async Task<bool> Ask(IDialog dialog)
        {
            IDialogResult userResult = null;
            async Task AlertSwitch() => userResult = await _dialogService.ShowDialog(dialog);

            await _threadAsyncDispatcher.ExecuteOnMainThreadAsync(AlertSwitch);

            // A null result from the dialog service, or any option other than First, gives false.
            // A dismissed dialog therefore counts as No or Cancel.
            return userResult?.Option == DialogOption.First;
        }
    }
}
