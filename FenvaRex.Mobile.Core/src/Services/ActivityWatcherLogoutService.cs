using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using System;
using FenvaRex.Mobile.Core.Enums;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Registered as a single instance, so one subscription to the watcher serves the whole app.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class ActivityWatcherLogoutService : IActivityWatcherLogoutService
    {
        private readonly ILogOutAction _logOut;
        /// <summary>
        /// Guards against starting a second logout while one is still running.
        /// </summary>
        private bool _alreadyLoggingOut;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActivityWatcherLogoutService(IActivityWatcher activityWatcher, ILogOutAction logOut)
        {
            _logOut = logOut;
            activityWatcher.InactiveTimeElapsed += ActivityWatcherOnInactiveTimeElapsed;
        }

        /// <summary>
        /// async void because it is an event handler, so its exceptions cannot be awaited by the
        /// caller. Logs out once the time without activity passes the stored inactivity timeout
        /// (none stored: never).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void ActivityWatcherOnInactiveTimeElapsed(object sender,
                                                                TimeSpan e)
        {
            var timeout = Settings.InactivityTimeout;
            if (_alreadyLoggingOut || timeout == 0 || e < TimeSpan.FromMinutes((int)timeout))
                return;

            _alreadyLoggingOut = true;
            try
            {
                await _logOut.ExecuteGuarded(LogOutMode.DueToInactivity);
            }
            finally
            {
                _alreadyLoggingOut = false;
            }
        }
    }
}
