/*
 * Closes the generic non-cached browser controller over WebBrowserViewModel and adds no behaviour
 * of its own.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.iOS.ViewControllers.WebBrowser
{
    public class WebBrowserViewController : WebBrowserNonCachedViewControllerBase<WebBrowserViewModel>
    {
    }
}
