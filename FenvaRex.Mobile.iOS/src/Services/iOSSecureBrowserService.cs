/*
 * Opens a URL in an iOS web authentication session and logs whatever the session reports when it
 * ends. The injected presentation anchor service tells the session where to present.
 */
using AuthenticationServices;
using SOLRIRO.Shared.Abstractions.Services;
using FenvaRex.Mobile.iOS.Clients;
using Foundation;
using NLog;
using SafariServices;
using UIKit;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core;
using SOLRIRO.FenvaRex.Core.Logging;

namespace FenvaRex.Mobile.iOS.Services
{
    [SingleInstanceIoCRegistration()]
    public class iOSSecureBrowserService : ISecureBrowserService
    {
        private readonly IPresentationAnchorService _presentationAnchorService;

        /// <summary>
        /// Keeping the session in a field holds a reference to it while it is on screen. Each
        /// OpenUrl replaces the previous session.
        /// </summary>
        private ASWebAuthenticationSession _session;

        private static NLog.Logger AnotarLogger = NLog.LogManager.GetCurrentClassLogger();

        public iOSSecureBrowserService(IPresentationAnchorService presentationAnchorService)
        {
            _presentationAnchorService = presentationAnchorService;
        }

        public void OpenUrl(string url)
        {
            NSUrl link = new NSUrl(url);
            // The second argument is the callback URL scheme. A redirect to that scheme ends the
            // session, and completion is routed to ErrorLoggingCompletionHandler.
            _session = new ASWebAuthenticationSession(link, "redtrade", ErrorLoggingCompletionHandler);
            // The provider is set before Start because the session asks it for a presentation
            // anchor when it starts.
            _session.PresentationContextProvider = _presentationAnchorService;
            _session.Start();
        }

        /// <summary>
        /// Called once the session ends, whether by callback or by error. Both values go into one
        /// message written at Error level, and a null value prints as empty text.
        /// </summary>
        private void ErrorLoggingCompletionHandler(NSUrl callbackURL, NSError error)
        {
			var info = MethodInfo.Create(this.GetType().FullName);
			var loggingMessage = LoggingMessage.Create(info, $"ErrorLoggingCompletionHandler: Callbakc URL[{callbackURL}], and error [{error}]");

			AnotarLogger.Error(loggingMessage);
        }
    }
}
