/*
 * Opens a URI in the device's system-preferred browser as the Execute step of a
 * GuardedAction<Uri>, dispatching the launch through the injected main-thread dispatcher and
 * logging any failure instead of rethrowing it.
 */
using System;
using System.Threading.Tasks;
using Anotar.NLog;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using MvvmCross.Base;
using SOLRIRO.FenvaRex.Common;
using Xamarin.Essentials;


namespace FenvaRex.Mobile.Core.Actions.Common
{
    public class NativeLauncherAction : GuardedAction<Uri>, INativeLauncherAction
    {
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;

        public NativeLauncherAction(IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher)
        {
            _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher;
        }


        protected override async Task Execute(Uri uri, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // The browser is opened on the main thread because the platform launch needs the
                // UI thread.
                await _mainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(async () =>
                {
                    await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
                });
            }
            catch (Exception ex)
            {
                // Failures from the dispatch or the launch are logged and swallowed, so the
                // returned task completes normally and callers cannot tell that the page failed to
                // open.
                LogTo.Error(ex.ToString());
            }
        }
    }
}
