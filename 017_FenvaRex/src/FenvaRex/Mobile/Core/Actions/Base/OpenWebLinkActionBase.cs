using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    /// <summary>
    /// Opens the link from GetWebLink in an in-app web view dialog, with a localized title.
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

            var dialogParameters = new WebViewDialogParameters(
                webLink.URL.AbsoluteUri,
                _localizationProvider.GetTranslation(TitleTranslationKey));

            // Execute does not read OpenInSecureBrowser; the link always opens in WebViewDialog.
            await _navigationService.Navigate<WebViewDialog, WebViewDialogParameters>(dialogParameters);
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
        public virtual bool CanExecute() => GetWebLink()?.URL != null;
    }
}
