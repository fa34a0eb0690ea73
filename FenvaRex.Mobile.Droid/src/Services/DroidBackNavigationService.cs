/*
 * Closes screens on Android by finding fragments on the current activity's support back stack and
 * executing the CloseCommand of the chosen fragment's view model. Close picks, among fragments
 * whose ViewModelType is assignable from a requested type, the one lowest in the back stack, while
 * CloseAll picks the lowest entry overall. Both log and swallow every exception, so callers get no
 * failure signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Platforms.Android.Views;
using Microsoft.Maui.ApplicationModel;
using NLog;

namespace FenvaRex.Mobile.Droid.Services
{
    public class DroidBackNavigationService : IBackNavigationService
    {
        private static readonly Logger Log = LogManager.GetLogger("FenvaRex.Mobile.Droid.Services.DroidBackNavigationService");

        public void Close(params Type[] vmsToClose)
        {
            try
            {
                var fragments = GetCurrentFragments();
                // For each requested type the first matching fragment is taken, misses are dropped
                // and the earliest back-stack position wins; e.g. with entries [A, B, C] and
                // requests matching C and B, B at index 1 is closed.
                var firstFragment = vmsToClose.Select(vmType => fragments.FirstOrDefault(y => y.ViewModelType.IsAssignableFrom(vmType))).Where(f => f != null).OrderBy(f => fragments.IndexOf(f)).FirstOrDefault() as IMvxFragmentView;
                if (firstFragment != null && firstFragment.ViewModel is IViewModelBase viewModelBase)
                {
                    viewModelBase.CloseCommand.Execute();
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("Method: 'Void Close(Type[])'. Line: ~35. " + ex.Message, ex);
            }
        }

        public void CloseAll()
        {
            try
            {
                var fragments = GetCurrentFragments();
                // Ordering by IndexOf keeps list order, so this is the fragment of back-stack
                // entry 0, the oldest one.
                var firstFragment = fragments.OrderBy(f => fragments.IndexOf(f)).FirstOrDefault() as IMvxFragmentView;
                if (firstFragment != null && firstFragment.ViewModel is IViewModelBase viewModelBase)
                {
                    viewModelBase.CloseCommand.Execute();
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("Method: 'Void CloseAll()'. Line: ~55. " + ex.Message, ex);
            }
        }

        private List<IFragmentBase> GetCurrentFragments()
        {
            List<IFragmentBase> result = new List<IFragmentBase>();

            var fragmentManager = Platform.CurrentActivity.GetBaseActivity().SupportFragmentManager;
            // When the fragment manager is null, i < null is false and the loop never runs, giving
            // an empty list.
            for (int i = 0; i < fragmentManager?.BackStackEntryCount; i++)
            {
                var backStackEntry = fragmentManager.GetBackStackEntryAt(i);
                // The entry's name is used as a fragment tag; entries with no such fragment, or
                // whose fragment is not IFragmentBase, are skipped.
                if (fragmentManager.FindFragmentByTag(backStackEntry.Name) is IFragmentBase fragment )
                {
                    result.Add(fragment);
                }
            }
            return result;
        }
    }
}
