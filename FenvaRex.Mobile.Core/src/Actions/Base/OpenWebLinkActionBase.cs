using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    /// <summary>
    /// Opens the link from GetWebLink in the in-app web browser, with a localized title, or in the secure browser.
    /// </summary>
    public abstract class OpenWebLinkActionBase : GuardedAction, IOpenWebLinkActionBase
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ISecureBrowserService _secureBrowserService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected OpenWebLinkActionBase(
            IMvxNavigationService navigationService,
            ILocalizationProvider localizationProvider,
            ISecureBrowserService secureBrowserService)
        {
            _navigationService = navigationService;
            _localizationProvider = localizationProvider;
            _secureBrowserService = secureBrowserService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            var webLink = GetWebLink();

            // A link marked for the secure browser opens there; the rest open in the in-app web browser.
            if (OpenInSecureBrowser)
            {
                _secureBrowserService.OpenUrl(webLink.Url);
                return;
            }

            var dialogParameters = new WebBrowserPrepareParams
            {
                Url = webLink.Url,
                Title = _localizationProvider[TitleTranslationKey]
            };

            await _navigationService.Navigate<WebBrowserViewModel, IWebBrowserPrepareParams>(dialogParameters, cancellationToken: cancellationToken);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract IWebLink GetWebLink();
        
        /// <summary>
        /// A key passed to the localization provider, not text shown to the user as is.
        /// </summary>
        protected abstract string TitleTranslationKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        public virtual bool OpenInSecureBrowser => false;

        /// <summary>
        /// A link can be opened only when there is one to open.
        /// </summary>
        public virtual bool CanExecute() => GetWebLink()?.Url != null;
    }
}
