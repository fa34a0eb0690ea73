/*
 * Shows full-screen action alerts on the main thread and then runs the payload's action or deep
 * link. ShowAlertFullScreenAction shows a plain alert and runs the action after a configured
 * delay. ShowAlertFullScreenActionOrUrl either hands the payload to that method or shows an
 * OK/cancel alert whose OK button runs the action or opens the Android path as a deep link.
 * Titles, bodies and button texts pass through the localization provider as keys. Both methods are
 * async void, so callers cannot await them and do not receive their exceptions.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Base;
namespace FenvaRex.Mobile.Core.Services
{
    public partial class FullScreenActionsService : IFullScreenActionsService
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IFullScreenActionsPlatformService _fullScreenActionsPlatformService;
        private readonly IConfigService _configService;
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadDispatcher;

        public FullScreenActionsService(ILocalizationProvider localizationProvider,
            IFullScreenActionsPlatformService fullScreenActionsPlatformService, IConfigService configService,
            IMvxMainThreadAsyncDispatcher mainThreadDispatcher)
        {
            _localizationProvider = localizationProvider;
            _fullScreenActionsPlatformService = fullScreenActionsPlatformService;
            _configService = configService;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        /// <summary>
        /// Nothing happens when ShouldHandleFullScreenAction rejects the payload. The alert is
        /// dispatched again to the main thread from inside the outer main-thread callback, and
        /// HandleFsAction runs only after the configured delay has passed following that call.
        /// </summary>
        public async void ShowAlertFullScreenAction(FullscreenActionDataPO payload)
        {
            await _mainThreadDispatcher.ExecuteOnMainThreadAsync(async () =>
            {
                var shouldHandleFS = ShouldHandleFullScreenAction(payload);
                if (!shouldHandleFS) return;
                await _mainThreadDispatcher.ExecuteOnMainThreadAsync(() => _fullScreenActionsPlatformService.Alert(  
                    _localizationProvider.GetValue(payload.Title),  
                    _localizationProvider.GetValue(payload.Body),  
                    _localizationProvider.GetValue(payload.OkButton)
                ));
                await Task.Delay(_configService.DelayToWaitBeforeNavActionFSImplementation);
                HandleFsAction(payload);
            });
        }

        public async void ShowAlertFullScreenActionOrUrl(FullscreenActionDataPO payload)
        {
            await _mainThreadDispatcher.ExecuteOnMainThreadAsync(async () =>
            {
                var navigateOnAlert = ShouldNavigateOnAlert(payload);
                if (!navigateOnAlert)
                {
                    // Fire-and-forget: this call returns at once, and the plain alert and its
                    // action run on their own.
                    ShowAlertFullScreenAction(payload);
                    return;
                }
                var okCancelOptions = (
                    _localizationProvider.GetValue(payload.OkButton),  
                    _localizationProvider.GetValue(payload.CancelButton));
                var message = _localizationProvider.GetValue(payload.Body);
                var okStyle = GetUiStyleForNavigationLocation(payload);
                var cancelStyle = ButtonHelper.DefaultCancelUiStyle;
                var fsPayload = payload;
                var canImplementDeepLinking = _fullScreenActionsPlatformService.CanImplementDeepLinking();
                var shouldImplementDeepLink = ShouldImplementDeepLink(payload);
                if (shouldImplementDeepLink)
                {
                    // Without platform deep-link support, a plain alert is shown and the deep link
                    // is processed after the delay, whatever the user does.
                    if (!canImplementDeepLinking)
                    {
                        await Task.Delay(_configService.DelayToWaitBeforeNavActionFSImplementation);
                        _fullScreenActionsPlatformService.Alert(  
                            _localizationProvider.GetValue(payload.Title),  
                            _localizationProvider.GetValue(payload.Body),  
                            _localizationProvider.GetValue(payload.OkButton)
                        );
                        await Task.Delay(_configService.DelayToWaitBeforeNavActionFSImplementation);
                        _fullScreenActionsPlatformService.ProcessDeepLink(payload.PathAndroid);
                    }
                    else
                    {
                        // With deep-link support, the deep link runs only if the user taps OK; the
                        // cancel button has no action (null).
                        await Task.Delay(_configService.DelayToWaitBeforeNavActionFSImplementation);
                        const bool portrait = false;
                        void OkAction()
                        {
                            var relativePath = fsPayload.PathAndroid;
                            _fullScreenActionsPlatformService.ProcessDeepLink(relativePath);
                        }

                        _fullScreenActionsPlatformService.AlertWithFullOptions(_localizationProvider.GetValue(payload.Title), message, okCancelOptions.Item1, okCancelOptions.Item2,
                            OkAction, null, okStyle, cancelStyle, portrait);
                    }
                }
                else
                {
                    // Not a deep link: OK runs HandleFsAction with the payload, and cancel does
                    // nothing.
                    await Task.Delay(_configService.DelayToWaitBeforeNavActionFSImplementation);
                    const bool portrait = false;

                    void OkAction()
                    {
                        HandleFsAction(fsPayload);
                    }

                    _fullScreenActionsPlatformService.AlertWithFullOptions(_localizationProvider.GetValue(payload.Title), message, okCancelOptions.Item1, okCancelOptions.Item2,
                        OkAction, null, okStyle, cancelStyle, portrait);
                }
            });
        }
    }
}
