using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Base;
using System;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration]
    public class CommonDialogsService : ICommonDialogsService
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
        /// Blocks the calling thread until the dialog closes. Calling it from the main thread can
        /// deadlock, because the dispatched alert needs that same thread to run.
        /// </summary>
        public bool ShowYesNoDialogBox(string title, string message)
        {
            IDialogResult userResult = null;
            async Task AlertSwitch() => userResult = await _dialogService.Alert(message, title, _localizationProvider.YesButtonTemplate, _localizationProvider.CancelButtonTemplate, ClickableAreaType.Screen);

            _threadAsyncDispatcher.ExecuteOnMainThreadAsync(AlertSwitch).GetAwaiter().GetResult();

            // Any result other than OkClicked, such as a tap on the screen area outside the
            // dialog, counts as No.
            return userResult.Type == DialogResultType.OkClicked;
        }

        /// <summary>
        /// Same blocking behaviour as ShowYesNoDialogBox. Here the second button is Retry, so false
        /// means Retry was tapped or the dialog was dismissed.
        /// </summary>
        public bool ShowYesRetryDialogBox(string title, string message)
        {
            IDialogResult userResult = null;
            async Task AlertSwitch() => userResult = await _dialogService.Alert(message, title, _localizationProvider.YesButtonTemplate, _localizationProvider.RetryButtonTemplate, ClickableAreaType.Screen);

            _threadAsyncDispatcher.ExecuteOnMainThreadAsync(AlertSwitch).GetAwaiter().GetResult();

            return userResult.Type == DialogResultType.OkClicked;
        }

        public async Task ShowOkDialogBoxAsync(string title, string message)
        {
            await _threadAsyncDispatcher.ExecuteOnMainThreadAsync(() => _dialogService.Alert(message, title, okButtonText: _localizationProvider.OkButtonTemplate, isCancelable: ClickableAreaType.Screen));
        }

        /// <summary>
        /// The async variant does not block the caller. True means OK was tapped; Retry or
        /// dismissal gives false.
        /// </summary>
        public async Task<bool> ShowOkRetryDialogBoxAsync(string title, string message)
        {
            return await _threadAsyncDispatcher.ExecuteOnMainThreadAsync(async () =>
            {
                var result = await _dialogService.Alert(message,
                    title,
                    _localizationProvider.OkButtonTemplate,
                    _localizationProvider.RetryButtonTemplate,
                    ClickableAreaType.Screen);

                return result.Type == DialogResultType.OkClicked;
            });
        }
    }
}
