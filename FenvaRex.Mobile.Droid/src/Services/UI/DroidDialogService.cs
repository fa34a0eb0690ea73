/*
 * Shows app dialogs and action sheets on Android and hands the user's choice back as awaited tasks
 * completed through TaskCompletionSource objects. ShowDialog wraps a CiDialog view in a platform
 * Dialog on the current activity's UI thread, and its button commands or dismiss listener complete
 * the task. When no usable activity exists, ShowDialog queues the dialog with its task source, and
 * the activity-state handler shows one queued dialog each time an activity resumes. Shown dialogs
 * are tracked per activity class name so CloseDialogs can cancel them. ShowActionSheet builds an
 * AlertDialog with a header, a RecyclerView of options and an optional cancel button, then applies
 * theme colors after showing it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using AndroidX.Core.Text;
using AndroidX.RecyclerView.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Payloads.Dialogs;
using FenvaRex.Mobile.Core.Payloads.Dialogs.Interfaces;
using FenvaRex.Mobile.Core.Runners.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Core.UILibrary.Stylers;
using FenvaRex.Mobile.Droid.Activities.App;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Services.UI.Interfaces;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.DataBinding;
using DialogResult = FenvaRex.Mobile.Core.Common.DialogResult;

namespace FenvaRex.Mobile.Droid.Services.UI;

using SOLRIRO.FenvaRex.Common;

[SingleInstanceIoCRegistration]
public class DroidDialogService : IDroidDialogService
{
    private readonly IMvxAndroidCurrentTopActivity _androidCurrentTopActivity;
    private readonly ILocalizationProvider _localizationProvider;
    private readonly IThemeRepository _themeRepository;
    private readonly IApplicationStateWatcher _appStateWatcher;
    /// <summary>
    /// Dialogs that could not be shown yet, in arrival order; the activity-state handler takes one
    /// per Resumed event.
    /// </summary>
    private readonly Queue<IDialog> _dialogsToShow = new();
    /// <summary>
    /// Holds the caller's task source for each queued dialog so a later ShowDialog call for the
    /// same dialog completes the original caller's await.
    /// </summary>
    private readonly Dictionary<IDialog, TaskCompletionSource<IDialogResult>> _queuedDialogTasks = new();
    /// <summary>
    /// Shown dialogs grouped by the activity's LocalClassName, so every instance of one activity
    /// class shares a list; removal leaves an empty list in place.
    /// </summary>
    private readonly Dictionary<string, List<global::Android.App.Dialog>> _activityVisibleDialogs = new();
    private TaskCompletionSource<IActionSheetOption> _sheetTaskSource;
    /// <summary>
    /// Most recently created action sheet, cancelled by CloseActionSheet when an activity is
    /// created.
    /// </summary>
    private AlertDialog _actionSheet;

    public DroidDialogService(IMvxAndroidCurrentTopActivity androidCurrentTopActivity, ILocalizationProvider localizationProvider, IThemeRepository themeRepository, IApplicationStateWatcher appStateWatcher)
    {
        _androidCurrentTopActivity = androidCurrentTopActivity;
        _localizationProvider = localizationProvider;
        _themeRepository = themeRepository;
        _appStateWatcher = appStateWatcher;
        // Activity lifecycle events drive both the showing of queued dialogs and the closing of
        // open ones in CurrentOnActivityStateChanged.
        Platform.ActivityStateChanged += CurrentOnActivityStateChanged;
    }

    /// <summary>
    /// Theme lookup by key, used for sheet button text and StyleAlert text colors.
    /// </summary>
    private Color DefaultTextColor => _themeRepository["highEmphasisTextColor"];

    public async Task<IDialogResult> ShowDialog(IDialog dialog)
    {
        // A dialog with no message is never shown or queued; its caller gets Dismissed at once.
        if (_appStateWatcher.State == ApplicationState.Closed || string.IsNullOrEmpty(dialog.Message))
        {
            return new DialogResult(DialogOption.Dismissed);
        }

        // Remove succeeds only for a dialog queued earlier, so its existing task source is reused
        // instead of a new one.
        var taskSource = _queuedDialogTasks.Remove(dialog, out var queuedTaskSource) ? queuedTaskSource : new TaskCompletionSource<IDialogResult>();
        // Showing needs a top activity and a current activity that is neither the splash screen
        // nor finishing; otherwise the dialog is queued.
        if (_androidCurrentTopActivity.Activity != null && Platform.CurrentActivity is not null &&
            Platform.CurrentActivity is not SplashScreenActivity &&
            !(Platform.CurrentActivity?.IsFinishing ?? true))
        {
            var currentActivity = Platform.CurrentActivity;
            currentActivity.RunOnUiThread(() =>
            {
                // Views are created inside the UI-thread callback because Android views must be
                // built and shown on that thread.
                var ciDialog = new CiDialog(currentActivity);
                var alert = new global::Android.App.Dialog(currentActivity, Resource.Style.DialogTheme);
                ciDialog.DialogPayload = CreateDialogPayload(dialog, alert, ciDialog, taskSource);
                ciDialog.ContentDescription = dialog.AccessibilityIdentifier;
                alert.SetContentView(ciDialog);
                alert.SetCancelable(dialog.IsCancellable);
                // Buttons set their result before calling Dismiss, so this TrySetResult only takes
                // effect when the dialog closes another way, such as a back press on a cancellable
                // dialog.
                alert.SetOnDismissListener(new DialogDismissListener(() =>
                {
                    taskSource.TrySetResult(new DialogResult(DialogOption.Dismissed));
                    // Removal uses the captured activity's name, while adding reads
                    // Platform.CurrentActivity when the callback runs.
                    RemoveVisibleDialogFromActivity(alert, currentActivity.LocalClassName);
                }));
                AddVisibleDialogToCurrentActivity(alert);
                alert.Show();
            });
        }
        else
        {
            _queuedDialogTasks[dialog] = taskSource;
            _dialogsToShow.Enqueue(dialog);
        }

        // The returned task completes only when a button command or the dismiss listener sets a
        // result. A queued dialog is shown later through a new ShowDialog call that reuses this task
        // source.
        return await taskSource.Task;
    }

    /// <summary>
    /// Completes with the chosen option, or null on cancel, dismissal, or when no activity can show
    /// the sheet.
    /// </summary>
    public async Task<IActionSheetOption> ShowActionSheet(IActionSheet actionSheet)
    {
        // Each sheet's callbacks use its own source and dialog, so a second sheet started before
        // the first finishes does not take over the first sheet's task.
        var sheetTaskSource = new TaskCompletionSource<IActionSheetOption>();
        // Assigned only once the sheet is created on the UI thread; the option command captures
        // this local so it dismisses this sheet rather than whatever _actionSheet holds later.
        AlertDialog sheet = null;
        _sheetTaskSource = sheetTaskSource;
        var droidDialogBuilder = new AlertDialog.Builder(Platform.CurrentActivity);

        // With a message, title and message share one padded layout; without one, the title alone
        // carries its own padding.
        if (!string.IsNullOrEmpty(actionSheet.Message))
        {
            AddTitleAndMessage(droidDialogBuilder, actionSheet);
        }
        else
        {
            var titleTextView = GetTitleTextView(droidDialogBuilder, actionSheet, setPadding: true);
            droidDialogBuilder.SetCustomTitle(titleTextView);
        }

        if (actionSheet.ShowCancel)
        {
            // The button label is HTML-colored text because the builder takes plain text here and
            // StyleAlert recolors buttons only after Show.
            droidDialogBuilder.SetNeutralButton(GetDefaultColorText(_localizationProvider["Cancel"]),
                (_, _) => sheetTaskSource.TrySetResult(null)
            );
        }

        // Runs when an option row is chosen through the adapter: it closes the sheet and completes
        // the task with that option.
        var command = new MvxCommand<IActionSheetOption>((op) =>
        {
            sheet?.Dismiss();
            sheetTaskSource.TrySetResult(op);
        });

        var view = _androidCurrentTopActivity.Activity.LayoutInflater.Inflate(Resource.Layout.layout_recyclerview, null);
        view.ContentDescription = actionSheet.AccessibilityIdentifier;
        var optionsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
        var adapter = new ActionSheetAdapter(actionSheet.Options, command);
        optionsRecyclerView.SetLayoutManager(new LinearLayoutManager(_androidCurrentTopActivity.Activity));
        optionsRecyclerView.SetAdapter(adapter);
        droidDialogBuilder.SetView(view);
        droidDialogBuilder.SetOnDismissListener(new DialogDismissListener(() => sheetTaskSource.TrySetResult(null)));

        // With no current activity, or one that is finishing, no sheet is shown and the returned
        // task completes with null.
        var sheetActivity = Platform.CurrentActivity;
        if (sheetActivity == null)
        {
            sheetTaskSource.TrySetResult(null);
        }
        sheetActivity?.RunOnUiThread(() =>
        {
            // Checked again inside the callback because the activity may start finishing between
            // posting and running it.
            if (Platform.CurrentActivity?.IsFinishing ?? true)
            {
                sheetTaskSource.TrySetResult(null);
                return;
            }

            _actionSheet = droidDialogBuilder.Create();
            sheet = _actionSheet;
            _actionSheet.SetCanceledOnTouchOutside(actionSheet.IsCancelable);
            _actionSheet.SetCancelable(actionSheet.IsCancelable);
            _actionSheet.Show();
            // Styling comes after Show because the alert's title, message and buttons are only
            // found in its window once it is shown.
            StyleAlert(_actionSheet);
        });

        return await sheetTaskSource.Task;
    }

    /// <summary>
    /// Cancels every tracked dialog for the activity's class name; a null activity or an untracked
    /// name does nothing.
    /// </summary>
    public void CloseDialogs(Activity activity)
    {
        if (activity == null)
        {
            return;
        }

        if (!_activityVisibleDialogs.TryGetValue(activity.LocalClassName, out var visibleDialogs))
        {
            return;
        }

        foreach (var dialog in visibleDialogs)
        {
            dialog.Cancel();
        }
    }

    /// <summary>
    /// Creates the list on first use for an activity name, then appends; called on the UI thread
    /// just before Show.
    /// </summary>
    private void AddVisibleDialogToCurrentActivity(Dialog alert)
    {
        var currentActivityName = Platform.CurrentActivity.LocalClassName;
        if (!_activityVisibleDialogs.ContainsKey(currentActivityName))
        {
            _activityVisibleDialogs[currentActivityName] = new List<Dialog>();
        }

        _activityVisibleDialogs[currentActivityName].Add(alert);
    }

    private void RemoveVisibleDialogFromActivity(Dialog alert, string activityLocalClassName)
    {
        if (!_activityVisibleDialogs.ContainsKey(activityLocalClassName))
        {
            return;
        }

        _activityVisibleDialogs[activityLocalClassName].Remove(alert);
    }

    /// <summary>
    /// Builds the binding payload for CiDialog. The style follows the button texts unless the
    /// dialog sets one: an empty SecondButtonText gives SingleButton, a non-empty one TwoButtons,
    /// and any style other than Undefined overrides both.
    /// </summary>
    private IDialogPayload CreateDialogPayload(IDialog dialog, Dialog alert, CiDialog dialogView,
                                               TaskCompletionSource<IDialogResult> taskCompletionSource)
    {
        var dialogStyle = string.IsNullOrEmpty(dialog.SecondButtonText) ? DialogStyle.SingleButton : DialogStyle.TwoButtons;
        if (dialog.Style != DialogStyle.Undefined)
        {
            dialogStyle = dialog.Style;
        }
        return new DialogPayload()
        {
            Title = dialog.Title,
            Message = dialog.Message,
            Subtitle = dialog.Subtitle,
            PrimaryActionButtonTitle = dialog.FirstButtonText,
            SecondaryActionButtonTitle = dialog.SecondButtonText,
            DialogStyle = dialogStyle,
            CheckboxTitle = dialog.CheckboxTitle,
            CheckboxSubtitle = dialog.CheckboxSubtitle,
            PrimaryActionButtonTappedCommand = new MvxCommand(() =>
            {
                // Only the first button reports the checkbox state; the second button's result
                // carries none.
                taskCompletionSource.TrySetResult(new DialogResult(DialogOption.FirstButtonTapped,
                                                                   dialogView.CheckboxChecked));
                alert.Dismiss();
            }),
            SecondaryActionButtonTappedCommand = new MvxCommand(() =>
            {
                taskCompletionSource.TrySetResult(new DialogResult(DialogOption.SecondButtonTapped));
                alert.Dismiss();
            }),
            MessageLinkClickAction = dialog.MessageClickLinkAction
        };
    }

    /// <summary>
    /// Recolors title, message and all three button types with the default text color and sets the
    /// window background from the theme; the null-conditional calls skip views the alert doesn't
    /// have.
    /// </summary>
    private void StyleAlert(AlertDialog alert)
    {
        var color = DefaultTextColor.ToAndroidColor();

        alert.Window.SetBackgroundDrawable(new ColorDrawable(_themeRepository["backgroundColor"].ToAndroidColor()));

        // The title and message are looked up by the platform's own "android" resource IDs
        // resolved at run time.
        var titleView = alert.Window.DecorView.FindViewById<TextView>(_androidCurrentTopActivity.Activity.Resources!.GetIdentifier("alertTitle", "id", "android"));
        titleView?.SetTextColor(color);

        var messageView = alert.Window.DecorView.FindViewById<TextView>(_androidCurrentTopActivity.Activity.Resources!.GetIdentifier("message", "id", "android"));
        messageView?.SetTextColor(color);

        var positiveBtn = (global::Android.Widget.Button)alert.GetButton((int)DialogButtonType.Positive);
        var negativeBtn = alert.GetButton((int)DialogButtonType.Negative);
        var neutralBtn = alert.GetButton((int)DialogButtonType.Neutral);
        positiveBtn?.SetTextColor(color);
        negativeBtn?.SetTextColor(color);
        neutralBtn?.SetTextColor(color);
    }

    /// <summary>
    /// The layout has padding on three sides and none at the bottom, so the message sits directly
    /// above the option list.
    /// </summary>
    private void AddTitleAndMessage(AlertDialog.Builder droidDialogBuilder, IActionSheet actionSheet)
    {
        var content = new LinearLayout(droidDialogBuilder.Context) { Orientation = Orientation.Vertical };
        var padding = droidDialogBuilder.Context.Resources.GetDimensionPixelSize(Resource.Dimension.ac_padding_default);
        content.SetPadding(padding, padding, padding, 0);

        var titleTextView = GetTitleTextView(droidDialogBuilder, actionSheet, setPadding: false);
        content.AddView(titleTextView);

        var messageTextView = GetMessageTextView(droidDialogBuilder, actionSheet);
        content.AddView(messageTextView);

        droidDialogBuilder.SetCustomTitle(content);
    }

    /// <summary>
    /// setPadding is true only when the title is the whole custom title; inside AddTitleAndMessage
    /// the surrounding layout already supplies padding.
    /// </summary>
    private CiTextView GetTitleTextView(AlertDialog.Builder droidDialogBuilder, IActionSheet actionSheet, bool setPadding)
    {
        var title = new CiTextView(droidDialogBuilder.Context, null, Resource.Style.LabelTextStyle)
        {
            Id = Resource.Id.titleTextView
        };
        title.LabelStyle = LabelStyle.HeavyXL;

        if (setPadding)
        {
            var leftPadding = droidDialogBuilder.Context.Resources.GetDimensionPixelSize(Resource.Dimension.ac_padding_default);
            title.SetPadding(leftPadding, leftPadding, leftPadding, 0);
        }

        // Formatted title text takes priority over plain Title and is converted with a direction
        // state manager on styled text index 1 and the HeavyXL style.
        if (actionSheet.TitleFormatted != null)
        {
            title.FormattedText =
                new FormattedTextConverter().Convert(actionSheet.TitleFormatted, typeof(FormattedText), new[]
                {
                    new SingleValueParameter { StateManagerType = typeof(DirectionStateManager), StyledTextIndex = 1 },
                    new SingleValueParameter {LabelStyle = LabelStyle.HeavyXL}
                }, System.Globalization.CultureInfo.CurrentCulture) as FormattedText;
        }
        else
        {
            title.Text = actionSheet.Title;
        }

        return title;
    }

    /// <summary>
    /// On Created, the open sheet and the current activity's dialogs are cancelled first; a queued
    /// dialog is then shown only on Resumed, one per event, and goes back to the queue if it still
    /// can't be shown.
    /// </summary>
    private async void CurrentOnActivityStateChanged(object sender, ActivityStateChangedEventArgs e)
    {
        if (e.State == ActivityState.Created)
        {
            CloseActionSheet();
            CloseDialogs(Platform.CurrentActivity);
        }
        if (!_dialogsToShow.Any())
        {
            return;
        }

        if (e.State == ActivityState.Resumed)
        {
            var dialog = _dialogsToShow.Dequeue();
            await ShowDialog(dialog);
        }
    }

    private void CloseActionSheet()
    {
        _actionSheet?.Cancel();
    }

    private ISpanned GetDefaultColorText(string text)
    {
        return GetColoredHtmlText(text, DefaultTextColor);
    }

    /// <summary>
    /// Wraps text in an HTML font tag whose color is the hex string without the leading hash, then
    /// parses it in compact mode, so "Cancel" becomes a span in that color.
    /// </summary>
    private ISpanned GetColoredHtmlText(string text, Color color)
    {
        var colorHexString = color.ToHexString(includeHashToken: false);
        return HtmlCompat.FromHtml($"<font color='{colorHexString}'>{text}</font>", HtmlCompat.FromHtmlModeCompact);
    }

    private static CiTextView GetMessageTextView(AlertDialog.Builder droidDialogBuilder, IActionSheet actionSheet)
    {
        return new CiTextView(droidDialogBuilder.Context, null, Resource.Style.ParagraphTextStyle)
        {
            Text = actionSheet.Message,
            LabelStyle = LabelStyle.RegularBase,
        };
    }

    /// <summary>
    /// Bridges Android's dismiss callback to a managed action so each dialog can complete its own
    /// task source when it closes.
    /// </summary>
    private class DialogDismissListener : Java.Lang.Object, IDialogInterfaceOnDismissListener
    {
        private readonly Action _actionToInvokeOnDismiss;

        public DialogDismissListener(Action actionToInvokeOnDismiss)
        {
            _actionToInvokeOnDismiss = actionToInvokeOnDismiss;
        }

        /// <summary>
        /// The dismissed dialog is cancelled first, then the stored action runs.
        /// </summary>
        public void OnDismiss(IDialogInterface dialog)
        {
            dialog?.Cancel();
            _actionToInvokeOnDismiss.Invoke();
        }
    }
}
