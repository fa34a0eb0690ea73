/*
 * Base for side-menu actions that turn web links into menu rows. A subclass supplies the links
 * through GetLinks. Execute keeps only those whose CanCreateUrl is true and maps each one to a
 * MenuItemPO. The row's command navigates to the web browser view model with the link's title and
 * address. The list is built synchronously and returned in a completed task. The config service
 * and link repository are protected fields for subclasses, and the navigation service is used by
 * the row commands.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using FenvaRex.Domain.Models.WebLinks;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Commands.Common;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Abstractions
{
    public abstract class AddDynamicLinkActionBase : GuardedResultAction<IReadOnlyList<IMenuItemPO>>
    {
        protected readonly IConfigService ConfigService;
        protected readonly IMvxNavigationService NavigationService;
        protected readonly IWebLinkRepository WebLinkRepository;

        /// <summary>
        /// Called once for each Execute run. The order of the returned links is the order of the
        /// menu rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract IReadOnlyList<IWebLink> GetLinks();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AddDynamicLinkActionBase(IConfigService configService,
                                           IMvxNavigationService navigationService,
                                           IWebLinkRepository webLinkRepository) =>
            (ConfigService, NavigationService, WebLinkRepository) = (configService, navigationService, webLinkRepository);

        /// <summary>
        /// Each link that can give its address: a row, under the link's title, that opens it in the
        /// app's web browser.
        /// </summary>
        protected override Task<IReadOnlyList<IMenuItemPO>> Execute(CancellationToken cancellationToken = default) =>
            Task.FromResult<IReadOnlyList<IMenuItemPO>>(GetLinks().Where(link => link.CanCreateUrl).Select(CreateMenuItem).ToList());

        /// <summary>
        /// The command's lambda captures the link, so the title and Url are read each time the
        /// command runs, not when the row is built.
        /// </summary>
        private IMenuItemPO CreateMenuItem(IWebLink link) => new MenuItemPO
        {
            Text = link.Title,
            ActionCommand = new MvxAsyncCommand(() => NavigationService.Navigate<WebBrowserViewModel, IWebBrowserPrepareParams>(
                new WebBrowserPrepareParams { Title = link.Title, Url = link.Url }))
        };
    }
}
