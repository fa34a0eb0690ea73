using FenvaRex.Mobile.Core.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Constants.Resources;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Common;
using MvvmCross.Plugin.Messenger;
using NLog;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    /// <summary>
    /// Default handler typed on System.Exception, so it is the broadest default and catches
    /// whatever no narrower default or targeted handler takes.
    /// </summary>
    [DefaultExceptionHandler]
    public class CommonExceptionHandler : ExceptionHandler<System.Exception>
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IMvxMessenger _messenger;
        /// <summary>
        /// Fully qualified to pick the connectivity watcher from the common library, so a
        /// same-named type elsewhere cannot be picked up by mistake.
        /// </summary>
        private readonly SOLRIRO.FenvaRex.Common.IConnectivityWatcher _connectivityWatcher;

        /// <summary>
        /// Logger named by full type name, kept apart from the other handlers' loggers.
        /// </summary>
        private static Logger AnotarLogger = LogManager.GetLogger(typeof(CommonExceptionHandler).FullName);

        public CommonExceptionHandler(
            ILocalizationProvider localizationProvider,
            IMvxMessenger messenger,
            SOLRIRO.FenvaRex.Common.IConnectivityWatcher connectivityWatcher)
        {
            _localizationProvider = localizationProvider;
            _messenger = messenger;
            _connectivityWatcher = connectivityWatcher;
        }
    }
}
