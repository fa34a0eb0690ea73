/*
 * Builds, once in the constructor, the HttpMessageHandler that Handler returns, based on an
 * NSUrlSessionHandler. BypassBackgroundSessionCheck is set on every architecture. On the device
 * architecture the plain session handler is returned. On any other architecture, every server
 * trust check answers true, and the session handler is wrapped in a type loaded by name through
 * reflection. If that wrapping fails, the plain handler is used instead.
 */
using System.Net.Http;
using FenvaRex.Mobile.Shared.Infrastructure.Security;
using ObjCRuntime;
using SOLRIRO.FenvaRex.Core.Factories;

namespace FenvaRex.Mobile.iOS.Handlers
{
    internal class iOSPlatformClientHandlerProvider : IPlatformClientHandlerProvider
    {
        private readonly HttpMessageHandler _httpMessageHandler;

        public iOSPlatformClientHandlerProvider()
        {
            var handler = new NSUrlSessionHandler();

            TrustUrlForMocks(handler);
            AllowBypassBackgroundSessionCheck(handler);

            // Runtime.Arch is DEVICE on hardware and SIMULATOR otherwise, so the wrapping branch
            // runs only in the simulator.
            if (!Runtime.Arch.Equals(Arch.DEVICE))
            {
                try
                {
                    // GetType is called with throwOnError set to true, so a missing type throws.
                    // CreateInstance passes the session handler as the only constructor argument.
                    var httpsClientHandlerType = typeof(IFenvaRexMobileHttpClientWithBackdoor).Assembly.GetType("FenvaRex.Mobile.iOS.Security.HttpsClientHandler", true);
                    _httpMessageHandler = (HttpMessageHandler)System.Activator.CreateInstance(httpsClientHandlerType, handler);
                }
                catch
                {
                    // Any failure to load or construct the wrapper leaves the unwrapped session
                    // handler in use, so construction of this provider does not throw from here.
                    _httpMessageHandler = handler;
                }
            }
            else
            {
                _httpMessageHandler = handler;
            }
        }

        public HttpMessageHandler Handler => _httpMessageHandler;

        private static void TrustUrlForMocks(NSUrlSessionHandler nsUrlSessionHandler)
        {
            // Same architecture test as the constructor: on the device architecture no trust
            // override is installed.
            if (Runtime.Arch == Arch.DEVICE)
            {
                return;
            }

            // The callback ignores the URL and trust object and answers true for every request.
            nsUrlSessionHandler.TrustOverrideForUrl = (sender, url, trust) => true;
        }

        private static void AllowBypassBackgroundSessionCheck(NSUrlSessionHandler nsUrlSessionHandler)
        {
            nsUrlSessionHandler.BypassBackgroundSessionCheck = true;
        }
    }
}
