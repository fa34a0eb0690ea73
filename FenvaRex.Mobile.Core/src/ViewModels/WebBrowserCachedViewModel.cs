/*
 * Adds nothing to WebBrowserViewModel and reuses its behavior under a separate type.
 */
namespace FenvaRex.Mobile.Core.ViewModels
{
    public class WebBrowserCachedViewModel : WebBrowserViewModel
    {
    }
}
