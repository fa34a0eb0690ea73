/*
 * Opens the app's system settings screen and returns a task that completes with true when the
 * shell activity next resumes, typically on returning from settings. Notification settings take
 * the same path. The resume handler is attached only when the current activity is a ShellActivity;
 * otherwise the task stays pending until a later call attaches it.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Droid.Activities.App;
using MvvmCross.Platforms.Android.Views.Base;
using Microsoft.Maui.ApplicationModel;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Droid.Services;

public class DroidSystemService : ISystemService
{
    private TaskCompletionSource<bool> _taskCompletionSource;
    private ShellActivity _activity;

    public Task<bool> OpenSystemSettings()
    {
        // A call made while an earlier task is still pending shares that task.
        if (_taskCompletionSource == null || _taskCompletionSource.Task.IsCompleted)
        {
            _taskCompletionSource = new TaskCompletionSource<bool>();
        }

        AppInfo.ShowSettingsUI();

        if (Platform.CurrentActivity is ShellActivity activity)
        {
            // Detaching from the previous activity keeps a single handler subscribed.
            if (_activity != null)
            {
                _activity.ResumeCalled -= MainActivity_ResumeCalled;
            }

            _activity = activity;
            _activity.ResumeCalled += MainActivity_ResumeCalled;
        }

        return _taskCompletionSource.Task;
    }

    public Task<bool> OpenNotificationSettings()
    {
        return OpenSystemSettings();
    }

    private void MainActivity_ResumeCalled(object sender, EventArgs e)
    {
        _taskCompletionSource.TrySetResult(true);
        _activity.ResumeCalled -= MainActivity_ResumeCalled;
    }
}
