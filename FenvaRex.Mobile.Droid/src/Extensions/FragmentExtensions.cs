/*
 * Fragment helpers: one builds the descriptor a view pager uses to create a fragment for an
 * existing view model, and the other logs a Firebase screen view for a fragment.
 */
using Android.OS;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Services.Analytics;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using System;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class FragmentExtensions
    {
        public static CiViewPagerFragmentInfo CreateFragmentForViewPager(this MvxFragment fragment, string title, string tag, Type fragmentType, IMvxViewModel vm)
        {
            // Wrapping the given view model in an instance request hands that same instance to the
            // fragment.
            return new CiViewPagerFragmentInfo(title, tag, fragmentType, new MvxViewModelInstanceRequest(vm));
        }

        public static void SendFragmentDetailsToFirebase(this IFragmentBase fragment)
        {
            var props = new Bundle();
            props.PutString("screen_name", fragment.ScreenName);
            props.PutString("screen_class", fragment.GetType().Name);

            // Reports screen_view with the fragment's ScreenName and its runtime class name.
            DroidGoogleAnalyticsWrapper.LogFirebaseEvent("screen_view", props);
        }
    }
}
