/*
 * Listens for the app returning to the foreground and then completes a pending task with true. The
 * subscription is made in the constructor and applies to every foreground event.
 */
using System;

using Foundation;
using UIKit;
using MvvmCross;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Domain;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.iOS.Services
{
    public class iOSSystemService : ISystemService
    {
        TaskCompletionSource<bool>
            _taskCompletionSource;

        void AppDelegate_AppEnteredForeground(object sender, EventArgs e)
        {
            // Completes only when the task's AsyncState is a boxed false, the state given when the
            // completion source was created. A null state or true is ignored.
            if (_taskCompletionSource.Task.AsyncState != null && !(bool)_taskCompletionSource.Task.AsyncState)
            {
                _taskCompletionSource.TrySetResult(true);
            }
        }

        public iOSSystemService()
        {
            AppDelegate.AppEnteredForeground += AppDelegate_AppEnteredForeground;
        }
    }
}
