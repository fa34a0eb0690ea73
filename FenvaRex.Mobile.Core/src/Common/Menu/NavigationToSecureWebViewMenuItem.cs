/*
 * Menu item that stores a URL, exposed read-only as Url, along with an ISecureBrowserService.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Common.Menu
{
    public class NavigationToSecureWebViewMenuItem : MenuItemPO
    {
        private readonly ISecureBrowserService _secureBrowserService;
        private readonly string _url;


        /// <summary>
        /// Passes null as the base class's first argument. The icon path and automation id default
        /// to empty strings, not null.
        /// </summary>
        public NavigationToSecureWebViewMenuItem(ISecureBrowserService secureBrowserService, string url, string text, string iconPath = "", string automationId = "")
                                                 : base(null, text, iconPath, automationId)
        {
            _secureBrowserService = secureBrowserService;
            _url = url;
        }


        public string Url => _url;
    }
}
