/*
 * Shows and hides a full-screen view for an action type. Show builds the view's data from the type
 * and two localized texts whose keys are made from the type's name. Both Show and Hide hand the
 * platform call to the main-thread dispatcher and return its task.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Base;
using SOLRIRO.Shared.Abstractions.Enums;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// This version's full-screen actions (FullScreenActionsService.cs is another version's, with
    /// server-driven alerts): the action type picks the texts, and the platform shows and hides the
    /// full-screen view on the main thread.
    /// </summary>
    public class FullScreenActionsService : IFullScreenActionsService
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IFullScreenActionsPlatformService _fullScreenActionsPlatformService;
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadDispatcher;

        public FullScreenActionsService(ILocalizationProvider localizationProvider,
            IFullScreenActionsPlatformService fullScreenActionsPlatformService, IMvxMainThreadAsyncDispatcher mainThreadDispatcher)
        {
            _localizationProvider = localizationProvider;
            _fullScreenActionsPlatformService = fullScreenActionsPlatformService;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        /// <summary>
        /// The keys are the enum name plus a suffix: a type named X reads "XTitle" and "XMessage".
        /// </summary>
        public Task Show(FullScreenActionType type) =>
            _mainThreadDispatcher.ExecuteOnMainThreadAsync(() => _fullScreenActionsPlatformService.Show(
                new FullscreenActionDataPO(type, _localizationProvider[$"{type}Title"], _localizationProvider[$"{type}Message"])));

        public Task Hide() => _mainThreadDispatcher.ExecuteOnMainThreadAsync(_fullScreenActionsPlatformService.Hide);

        /// <summary>
        /// Unlike Hide, this calls the platform directly on the calling thread, with no dispatch
        /// and no task to await.
        /// </summary>
        public void ReleaseFullScreenProvider() => _fullScreenActionsPlatformService.Hide();
    }
}
