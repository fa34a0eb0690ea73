/*
 * Reports the page the user is looking at by inspecting the current activity. When it is an
 * MvxActivity holding fragments, the last fragment in the support manager's list is taken as the
 * visible page; otherwise the activity itself stands for the page. Each method answers
 * synchronously and wraps its value in a completed task.
 */
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Interfaces;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using MvvmCross;

namespace FenvaRex.Mobile.Droid.Services
{
    [ManualIoCRegistration]
    public class NavigationInformationService : INavigationInformationService
    {
        public Task<string> GetCurrentPageName()
        {
            // The last fragment in the list is treated as the page on top.
            if (Platform.CurrentActivity is MvxActivity activityBase)
            {
                if (activityBase.SupportFragmentManager.Fragments?.Count > 0)
                    return Task.FromResult(activityBase.SupportFragmentManager.Fragments.LastOrDefault()?.GetType().Name);
            }

            // Used when the activity has no fragments or is not an MvxActivity; yields null when
            // there is no current activity.
            return Task.FromResult(Platform.CurrentActivity?.GetType()?.Name);
        }
        public Task<Type?> GetCurrentPageViewModelType()
        {
            Type? viewModelType = null;
            // When fragments exist, only the last one is consulted; if it is not an IFragmentBase
            // the result stays null and the activity is not used.
            if (Platform.CurrentActivity is MvxActivity activityBase && activityBase.SupportFragmentManager.Fragments?.Count > 0)
            {
                if (activityBase.SupportFragmentManager.Fragments.LastOrDefault() is IFragmentBase fragmentBase)
                {
                    viewModelType = fragmentBase.ViewModelType;
                }
            }
            else if (Platform.CurrentActivity is IActivityBase activity)
            {
                viewModelType = activity.ViewModel.GetType();
            }

            return Task.FromResult(viewModelType);
        }
        public Task<IMvxViewModel?> GetCurrentPageViewModel()
        {
            IMvxViewModel? viewModel = null;
            if (Platform.CurrentActivity is MvxActivity activityBase && activityBase.SupportFragmentManager.Fragments?.Count > 0)
            {
                var fragment = activityBase.SupportFragmentManager.Fragments.LastOrDefault();

                // Both plain and dialog MvvmCross fragments expose a ViewModel; any other fragment
                // type gives null.
                if (fragment is MvxFragment mvxFragment)
                {
                    viewModel = mvxFragment.ViewModel;
                }
                else if (fragment is MvxDialogFragment mvxDialogFragment)
                {
                    viewModel = mvxDialogFragment.ViewModel;
                }
            }
            else if (Platform.CurrentActivity is IActivityBase activity)
            {
                viewModel = activity.ViewModel;
            }

            return Task.FromResult(viewModel);
        }
    }
}
