using System;
using System.Threading;
using FenvaRex.Shared.ExtensionsMethods;
using NLog;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public abstract partial class ViewModelBase
    {
        /// <summary>
        /// The screen's log, named after its class.
        /// </summary>
        protected Logger Log => LogManager.GetLogger(GetType().FullName);

        /// <summary>
        /// The token the screen's awaited calls take: cancelled when the user logs out.
        /// </summary>
        protected CancellationToken CancellationToken => CancellationTokenProvider.LogoutCancellationToken.Token;
    }

    public static class ViewModelLogExtensions
    {
        /// <summary>
        /// Logs a caught exception as an error with its message.
        /// </summary>
        public static void ErrorFormat(this Logger log, Exception exception) => log.Error(exception, exception.Message);
    }
}
