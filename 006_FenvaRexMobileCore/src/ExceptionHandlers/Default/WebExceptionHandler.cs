using System.Net;
using System.Net.Http;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Common;
using MvvmCross.Plugin.Messenger;
using NLog;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    /// <summary>
    /// Default handler for WebException; the connectivity watcher lets it react to offline state.
    /// </summary>
    [DefaultExceptionHandler]
    public class WebExceptionHandler : ExceptionHandler<WebException>
    {
        private readonly IMvxMessenger _messenger;
        
        private readonly IConnectivityWatcher _connectivityWatcher;
        /// <summary>
        /// Both arguments are resolved by the container and stored as given.
        /// </summary>
        public WebExceptionHandler(IMvxMessenger messenger, IConnectivityWatcher connectivityWatcher)
        {
            _messenger = messenger;
            _connectivityWatcher = connectivityWatcher;
        }
    }
}
