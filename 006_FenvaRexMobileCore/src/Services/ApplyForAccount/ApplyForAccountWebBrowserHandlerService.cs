using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.Services.ApplyForAccount.Interfaces;
using MvvmCross.Commands;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Services.ApplyForAccount
{
    /// <summary>
    /// Opens an application's web link in the app's secure browser; a link that cannot make its
    /// address opens nothing.
    /// </summary>
    public class ApplyForAccountWebBrowserHandlerService : IApplyForAccountWebBrowserHandlerService
    {
        private readonly ISecureBrowserService _secureBrowserService;

        public ApplyForAccountWebBrowserHandlerService(ISecureBrowserService secureBrowserService)
        {
            _secureBrowserService = secureBrowserService;
        }

        public IMvxCommand CreateNavigationCommand(IWebLink webLink) => new MvxCommand(() => NavigateToSecureWebBrowser(webLink));

        public void NavigateToSecureWebBrowser(IWebLink webLink)
        {
            if (webLink.CanCreateUrl) _secureBrowserService.OpenUrl(webLink.Url);
        }
    }
}
