/*
 * Common contract for the app's activities. It combines snackbar, full-screen action layout and
 * status bar height providers with the MvvmCross Android view interface. It raises activity-result
 * and touch events and exposes the root, fragment manager and alpha layer. Post overloads queue
 * actions, optionally with a delay in milliseconds.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Binding.Views;

namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface IActivityBase: ISnackbarLayoutProvider, IFullscreenActionLayoutProvider, IStatusBarHeightProvider,
        MvvmCross.Platforms.Android.Views.IMvxAndroidView
    {
        event Action<int, Result, Intent> ActivityResult;
        event EventHandler<View.TouchEventArgs> Touch;

        View Root { get; }
        FragmentManager SupportFragmentManager { get; }
        View AlphaLayer { get; }

        bool Post(Action action);
        bool Post(Action<View> action);
        bool Post(Action action, long delayMillis);
        bool Post(Action<View> action, long delayMillis);
    }
}
