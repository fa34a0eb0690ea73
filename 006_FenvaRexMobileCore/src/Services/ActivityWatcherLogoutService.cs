using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using System;
using FenvaRex.Mobile.Core.Enums;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.Interfaces;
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
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void ActivityWatcherOnInactiveTimeElapsed(object sender,
                                                                TimeSpan e)
        {
            if (_alreadyLoggingOut)
                return;

            _alreadyLoggingOut = true;
            try
            {
                await _logOut.ExecuteGuarded(LogOutMode.Inactivity);
            }
            finally
            {
                _alreadyLoggingOut = false;
            }
        }
    }
}
