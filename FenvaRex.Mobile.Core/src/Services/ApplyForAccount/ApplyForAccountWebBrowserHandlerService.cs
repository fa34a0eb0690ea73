using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.ApplyForAccount;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount;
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

        /// <summary>
        /// Adds the option card whose texts are keyed by the link's title and whose button runs the
        /// given command.
        /// </summary>
        public void AddAccountOptions(AddAccountOptionsParam parameter) =>
            parameter.Options.Add(new AccountOptionSelectorPO(parameter.Title, parameter.Title + "Description", parameter.Title + "Button", parameter.Command) { AccountTypeId = parameter.AccountTypeId });

        /// <summary>
        /// Starts the online application by opening the chosen account type's link.
        /// </summary>
        public Task StartWebBrowserApplicationProcess(IWebLink webLink)
        {
            NavigateToSecureWebBrowser(webLink);
            return Task.CompletedTask;
        }
    }
}
