/*
 * Shows a single full-screen overlay view over the current activity and removes it again. The
 * overlay is added to the layout whose id the activity supplies through
 * IFullscreenActionLayoutProvider, filling it completely. While an overlay is showing, a new Show
 * either just swaps its data or, for the save-funds-restriction and onboarding-continue types,
 * keeps the existing data and rebuilds the overlay only if the activity has changed. Show
 * completes once the new view has run a callback posted to it.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Animation;
using Android.Content;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.Shared.Abstractions.Enums;
using FenvaRex.Mobile.Droid.Controls.App;
using FenvaRex.Mobile.Droid.Interfaces;
using Microsoft.Maui.ApplicationModel;
using NLog;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Droid.Services;

[SingleInstanceIoCRegistration]
public class DroidFullScreenActionsService : IFullScreenActionsPlatformService
{
    private FullscreenActionView _fullscreenActionView;
    /// <summary>
    /// Completed from the callback posted to the overlay view, which Show awaits.
    /// </summary>
    private TaskCompletionSource<bool> _tcs;

    private Activity CurrentActivity => Platform.CurrentActivity;

    public async Task Show(IFullscreenActionDataPO data)
    {
        if (_fullscreenActionView is not null)
        {
            // For these two types the incoming data is dropped in favour of the data already
            // shown.
            if (_fullscreenActionView.DataContext.Type is FullScreenActionType.SaveFundsRestriction or
                FullScreenActionType.CustomerOnboardingContinue)
            {
                data = _fullscreenActionView.DataContext;
                // A kept overlay built for another activity is removed and rebuilt on the current
                // one; on the same activity it is left as it is.
                if (_fullscreenActionView.Context != CurrentActivity)
                    await Hide();
                else
                    return;
            }
            else
            {
                // Any other type replaces the shown data in place without a new view, and Show
                // returns at once.
                _fullscreenActionView.DataContext = data;
                return;
            }
        }

        _tcs = new TaskCompletionSource<bool>();
        _fullscreenActionView = new FullscreenActionView(CurrentActivity) {DataContext = data};
        // Posted before the view is attached, so the action runs only after the overlay is in the
        // hierarchy; awaiting the task waits for that.
        _fullscreenActionView.Post(() => _tcs.TrySetResult(true));
        AttachActionViewToParentView(GetRoot(), _fullscreenActionView, false);

        await _tcs.Task;
    }

    public Task Hide()
    {
        // Goes through GetRoot, so it throws when the current activity is not a layout provider.
        GetRoot()?.RemoveView(_fullscreenActionView);
        _fullscreenActionView?.Dispose();
        _fullscreenActionView = null;

        return Task.CompletedTask;
    }

    private ViewGroup GetRoot()
    {
        if (CurrentActivity is IFullscreenActionLayoutProvider provider)
        {
            var view = CurrentActivity.FindViewById(provider.FullscreenActionLayoutId);
            if (view is ViewGroup group)
                return group;

            // A provider whose id does not resolve to a ViewGroup is only logged here; control
            // then reaches the exception below.
            var errorMessage =
                $"{nameof(DroidFullScreenActionsService)}.{nameof(GetRoot)}: " +
                $"Expected ViewGroup but found {view}. " +
                $"{nameof(CurrentActivity)} is {CurrentActivity.GetType()}";
            AnotarLogger.Error($"Method: 'ViewGroup GetRoot()'. Line: ~84. {errorMessage}");
        }

        throw new CiException("CurrentActivity is not IFullscreenActionLayoutProvider, " +
                              "are you trying to show an overlay on the SplashScreenActivity?");
    }

    private static void AttachActionViewToParentView(ViewGroup root, FullscreenActionView fullscreenActionView,
        bool animate)
    {
        if (animate) root.LayoutTransition = new LayoutTransition();

        var actionViewLayoutParams = new FrameLayout.LayoutParams(
            ViewGroup.LayoutParams.MatchParent,
            ViewGroup.LayoutParams.MatchParent);

        fullscreenActionView.LayoutParameters = actionViewLayoutParams;
        root.AddView(fullscreenActionView);
    }
    private static NLog.Logger AnotarLogger = NLog.LogManager.GetLogger($"FenvaRex.Mobile.Droid.Services.DroidFullScreenActionsService");
    }
