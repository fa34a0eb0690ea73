/*
 * Two link actions that differ only in which set of web links they ask the repository for and
 * which configuration values they pass. Each one supplies GetLinks to AddDynamicLinkActionBase and
 * gets its services through primary constructor parameters that are forwarded to that base.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Abstractions;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.SideMenuServiceActions
{
    /// <summary>
    /// The Trading Central research links the interesting items hold, with the configured key.
    /// </summary>
    public class AddTradingCentralResearchAction(IConfigService configService, IMvxNavigationService navigationService, IWebLinkRepository webLinkRepository)
        : AddDynamicLinkActionBase(configService, navigationService, webLinkRepository), IAddTradingCentralResearchAction
    {
        /// <summary>
        /// Reads the single Trading Central value from the config service by key on each call, so a
        /// changed configuration shows up the next time the links are built.
        /// </summary>
        protected override IReadOnlyList<IWebLink> GetLinks() =>
            WebLinkRepository.GetTradingCentralLinks(ConfigService[ConfigKeys.Keys.TradingCentralKeys.TradingCentral]);
    }

    /// <summary>
    /// The Autochartist research links the interesting items hold, with the broker keys configured.
    /// </summary>
    public class AddAutochartistResearchAction(IConfigService configService, IMvxNavigationService navigationService, IWebLinkRepository webLinkRepository)
        : AddDynamicLinkActionBase(configService, navigationService, webLinkRepository), IAddAutochartistResearchAction
    {
        /// <summary>
        /// Passes the ForBroker36 value first and the ForBroker87 value second; swapping them would
        /// change which value the repository gets for each parameter.
        /// </summary>
        protected override IReadOnlyList<IWebLink> GetLinks() => WebLinkRepository.GetAutochartistLinks(
            ConfigService[ConfigKeys.Keys.AutochartistKeys.ForBroker36], ConfigService[ConfigKeys.Keys.AutochartistKeys.ForBroker87]);
    }
}
