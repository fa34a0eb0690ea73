/*
 * Contract for a web view service that can clear its cache.
 */
using WebKit;

namespace FenvaRex.Mobile.iOS.Services
{
    public interface IWebViewProvider
    {
        void RemoveCache();
    }
}
