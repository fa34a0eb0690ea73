/*
 * Shows dialogs, action sheets and text prompts, and returns each tap as the result of an awaited
 * Task. Each show method creates a TaskCompletionSource, presents UIKit content and completes the
 * source from a button handler. Custom CiDialog views are added to the key window's root view,
 * while alerts and sheets are presented from the presenting controller. Pending dialogs are kept
 * in a list and the open sheet in a field, so a child navigation on the presenting controller, or
 * a change of controller, completes them with cancelled results. On tablets, alerts and sheets get
 * a popover anchor before they are presented.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Shared.Infrastructure;
using UIKit;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.iOS.Services.UI
{
    [SingleInstanceIoCRegistration(false)]
    public class iOSDialogService : IDialogService
    {
        /// <summary>
        /// Every custom dialog still awaiting a tap; a source leaves this list when one of its
        /// buttons is tapped or when it is cancelled.
        /// </summary>
        private readonly List<TaskCompletionSource<IDialogResult>> _dialogTaskSources;
        /// <summary>
        /// Source for the open action sheet. Only one is tracked, so a new ShowActionSheet replaces
        /// it, and it is set to null once completed so that later handlers find nothing to set.
        /// </summary>
        private TaskCompletionSource<IActionSheetOption> _sheetTaskSource;
        /// <summary>
        /// Source for the latest prompt. Each ShowPrompt replaces it, and the prompt's buttons
        /// complete whichever source the field holds when they are tapped.
        /// </summary>
        private TaskCompletionSource<IPromptResult> _promptTaskSource;
        /// <summary>
        /// Controller that alerts and sheets are presented from; its WillPerformChildNavigation
        /// event cancels pending UI.
        /// </summary>
        private UIViewController _presentingController;
        
        public iOSDialogService()
        {
            _dialogTaskSources = new List<TaskCompletionSource<IDialogResult>>();

            // Picks the last window that is not null, has a root controller and is not hidden.
            // Enumerable.Last throws InvalidOperationException when no window matches, so
            // construction requires such a window.
            var windows = UIApplication.SharedApplication.Windows.ToList();
            var topWindow = windows.Last(w => w != null && w.RootViewController != null && w.Hidden != true);
            // Assigning through the setter subscribes to the controller's navigation event. No
            // controller was set before, so nothing is cancelled here.
            PresentingController = topWindow.RootViewController;
        }

        /// <summary>
        /// Falls back to the first window when UIKit reports no key window. ShowDialog and the
        /// popover anchor both dereference its RootViewController.View.
        /// </summary>
        private static UIWindow KeyWindow
        {
            get
            {
                var window = UIApplication.SharedApplication.KeyWindow;
                if (window == null)
                {
                    window = UIApplication.SharedApplication.Windows[0];
                }

                return window;
            }
        }

        public UIViewController PresentingController
        {
            set
            {
                // Captured before the swap, so cancelling happens only when a previous controller
                // existed. Setting the same controller twice still cancels pending UI on the
                // second call.
                var isPresenting = _presentingController != null;

                if (_presentingController != null)
                {
                    // Unsubscribing first stops the old controller's navigation from cancelling UI
                    // shown for the new one, and stops the handler from being attached twice when
                    // the same controller is set again.
                    _presentingController.WillPerformChildNavigation -= OnWillPerformChildNavigation;
                }

                _presentingController = value;

                if (_presentingController != null)
                {
                    _presentingController.WillPerformChildNavigation += OnWillPerformChildNavigation;
                }
                
                if (isPresenting)
                {
                    // Each awaiting caller receives a cancelled result, and ShowDialog removes its
                    // own view when it sees DialogResult.TaskCancelled.
                    CloseDialogs();
                    CloseActonSheet();
                }
            }
        }

        /// <summary>
        /// Runs before the presenting controller navigates to a child, cancelling the sheet and
        /// every pending dialog so that all awaiting callers resume. Exceptions are logged instead
        /// of being thrown back into the code that raised the event.
        /// </summary>
        private void OnWillPerformChildNavigation(object sender, EventArgs e)
        {
            try
            {
                CloseActonSheet();
                CloseDialogs();
            }
            catch (Exception ex)
            {
                AppInfo.CrashLoggingService.Exception(ex);
            }
        }

        /// <summary>
        /// TrySetResult leaves sources that are already completed untouched. Sources are
        /// removed from the list here once cancelled.
        /// </summary>
        private void CloseDialogs()
        {
            // Iterating a copy means a continuation that adds a new dialog during the loop cannot
            // change the list being iterated.
            var sources = _dialogTaskSources.ToList();
            _dialogTaskSources.Clear();
            foreach (var source in sources)
            {
                source.TrySetResult(DialogResult.TaskCancelled);
            }
        }

        private void CloseActonSheet()
        {
            // The null check and the reset make a second call, or a sheet tap that comes after
            // cancellation, a no-op for this sheet.
            if (_sheetTaskSource != null)
            {
                _sheetTaskSource.TrySetResult(SheetResult.TaskCancelled);
                _sheetTaskSource = null;
            }
        }

        /// <summary>
        /// Completes the dialog with its PrimaryAction and the checkbox state currently shown on
        /// the view.
        /// </summary>
        private void OnPrimaryActionButtonTapped(CiDialog view, TaskCompletionSource<IDialogResult> taskCompletionSource)
        {
            OnActionButtonTapped(view,
                view.PrimaryAction,
                view.IsCheckboxChecked,
                taskCompletionSource);
        }

        /// <summary>
        /// Same as the primary path, but passes SecondaryAction.
        /// </summary>
        private void OnSecondaryActionButtonTapped(CiDialog view, TaskCompletionSource<IDialogResult> taskCompletionSource)
        {
            OnActionButtonTapped(view,
                view.SecondaryAction,
                view.IsCheckboxChecked,
                taskCompletionSource);
        }

        /// <summary>
        /// The source is removed and the view destroyed before the result is set, so code resuming
        /// from the await never finds this dialog still listed or on screen. TrySetResult leaves
        /// a source already cancelled by navigation untouched.
        /// </summary>
        private void OnActionButtonTapped(CiDialog view,
                                          DialogOption dialogOption,
                                          bool isCheckboxChecked,
                                          TaskCompletionSource<IDialogResult> taskCompletionSource)
        {
            _dialogTaskSources.Remove(taskCompletionSource);
            view.Destroy();
            taskCompletionSource.TrySetResult(new DialogResult(dialogOption, isCheckboxChecked));
        }

        /// <summary>
        /// On a tablet, UIKit needs a popover anchor, so the dialog's DisplayLocation on the root
        /// view is used as the source.
        /// </summary>
        private void AttachPopoverPresentationForiPad(IDialogBase dialog, UIViewController alertController)
        {
            // This view only carries a frame copied field by field from DisplayLocation. For
            // example, a location at (20, 300) sized 0×0 anchors the popover at that point.
            var popOverView = new UIView()
            {
                Frame = new CoreGraphics.CGRect
                {
                    Y = dialog.DisplayLocation.Y,
                    X = dialog.DisplayLocation.X,
                    Width = dialog.DisplayLocation.Width,
                    Height = dialog.DisplayLocation.Height
                },
                BackgroundColor = UIColor.Clear
            };

            // The anchor frame is taken on the key window's root view; no subview is added.
            var popover = alertController.PopoverPresentationController;
            // Both alert-style prompts and action sheets pass through here; when there is no
            // popover presentation controller, nothing is set.
            if (popover == null)
            {
                return;
            }

            var viewToDisplayOn = KeyWindow.RootViewController.View;
            popover.SourceView = viewToDisplayOn;
            popover.SourceRect = popOverView.Frame;
        }

        private void OnAlertActionTapped(UIAlertAction action)
        {
        }

        /// <summary>
        /// Builds an alert with an upper-cased title, Cancel and OK buttons and one text field,
        /// presents it from the presenting controller, and awaits either the typed text or a
        /// cancellation.
        /// </summary>
        public async Task<IPromptResult> ShowPrompt(IPrompt prompt)
        {
            _promptTaskSource = new TaskCompletionSource<IPromptResult>();
            var alert = UIAlertController.Create(
                prompt.Title.ToUpper(),
                prompt.Message,
                UIAlertControllerStyle.Alert);
            // Both actions complete whatever source _promptTaskSource holds at tap time and then
            // dispose the alert.
            var cancelAction = UIAlertAction.Create(
                prompt.CancelText,
                UIAlertActionStyle.Default,
                a =>
                {
                    _promptTaskSource.SetResult(PromptResult.TaskCancelled);
                    alert.Dispose();
                    _sheetTaskSource = null;
                });
            var okAction = UIAlertAction.Create(
                prompt.OkText,
                UIAlertActionStyle.Default,
                a =>
                {
                    // Returns the text the user typed into the field.
                    _promptTaskSource.SetResult(new PromptResult(prompt.PromptType, alert.TextFields[0].Text));
                    alert.Dispose();
                    _sheetTaskSource = null;
                });
            alert.AddAction(cancelAction);
            alert.AddAction(okAction);
            // The device type string is compared to DeviceType.Tablet with EqualsNoCase, and the
            // popover anchor is attached before presentation.
            if (DeviceType.Tablet.EqualsNoCase(DomainApi.Device.GetDeviceType()))
            {
                AttachPopoverPresentationForiPad(prompt, alert);
            }

            // The field is styled according to PromptType. A type outside the four listed cases
            // gets no preset styling but still receives the prompt's Value and Placeholder.
            alert.AddTextField(field =>
            {
                switch (prompt.PromptType)
                {
                    case PromptType.Email:
                        field.SetStandardEmailTextfield();
                        break;
                    case PromptType.Password:
                        field.SetPasswordTextfield();
                        break;
                    case PromptType.Pin:
                        field.SetStandardPinTextfield();
                        break;
                    case PromptType.Text:
                        field.SetStandardTextField();
                        break;
                }

                field.Text = prompt.Value;
                field.Placeholder = prompt.Placeholder;
            });
            _presentingController.PresentViewController(alert, true, null);
            // The handlers complete this source with PromptResult.TaskCancelled or with a
            // PromptResult that holds the field's text.
            return await _promptTaskSource.Task;
        }

        /// <summary>
        /// Adds one action per option in the given order plus a Cancel-style action, then awaits
        /// whichever result completes _sheetTaskSource first.
        /// </summary>
        public async Task<IActionSheetOption> ShowActionSheet(IActionSheet actionSheet)
        {
            _sheetTaskSource = new TaskCompletionSource<IActionSheetOption>();
            var alert = UIAlertController.Create(
                actionSheet.Title,
                actionSheet.Message,
                UIAlertControllerStyle.ActionSheet);
            foreach (IActionSheetOption sheetOption in actionSheet.SheetOptions)
            {
                alert.AddAction(UIAlertAction.Create(
                    sheetOption.TextValue,
                    UIAlertActionStyle.Default,
                    action =>
                    {
                        // foreach gives each pass its own sheetOption, so the tapped option is the
                        // one returned. The null-conditional call does nothing once
                        // CloseActonSheet or another tap has cleared the field.
                        _sheetTaskSource?.TrySetResult(sheetOption);
                        _sheetTaskSource = null;
                    }));
            }

            alert.AddAction(UIAlertAction.Create(
                actionSheet.CancelText,
                UIAlertActionStyle.Cancel,
                a =>
                {
                    // Cancel returns SheetResult.TaskCancelled, the same value CloseActonSheet
                    // uses, so callers see a single value for both ways of dismissing the sheet.
                    _sheetTaskSource?.TrySetResult(SheetResult.TaskCancelled);
                    _sheetTaskSource = null;
                }));
            if (DeviceType.Tablet.EqualsNoCase(DomainApi.Device.GetDeviceType()))
            {
                AttachPopoverPresentationForiPad(actionSheet, alert);
            }

            _presentingController.PresentViewController(alert, true, null);
            // The field is read right after presentation, while it still holds the source created
            // above.
            return await _sheetTaskSource.Task;
        }

        public async Task<IDialogResult> ShowDialog(IDialog dialog)
        {
            // Each dialog gets its own source, captured by its button handlers, so several dialogs
            // can be pending at once and each completes only its own.
            var taskCompletionSource = new TaskCompletionSource<IDialogResult>();
            _dialogTaskSources.Add(taskCompletionSource);
            var view = new CiDialog(dialog);
            view.PrimaryButtonTapped += delegate
                {
                    OnPrimaryActionButtonTapped(view, taskCompletionSource);
                };
            view.SecondaryButtonTapped += delegate
                {
                    OnSecondaryActionButtonTapped(view, taskCompletionSource);
                };
            // Checkbox taps flip the model's flag and mirror it on the view; the button handlers
            // read the view's copy when they build the result.
            view.DialogCheckboxTappedAction += delegate
                {
                    dialog.IsCheckboxChecked = !dialog.IsCheckboxChecked;
                    view.IsCheckboxChecked = dialog.IsCheckboxChecked;
                };
            var viewToDisplayOn = KeyWindow.RootViewController.View;
            viewToDisplayOn.AddSubview(view);
            view.Display();
            var result = await taskCompletionSource.Task;
            // A cancelled result came from CloseDialogs rather than from a tap that completed
            // first, so the view is destroyed here. A result set by a tap is preceded by Destroy
            // in OnActionButtonTapped.
            if (result == DialogResult.TaskCancelled)
            {
                view.Destroy();
            }

            return result;
        }
    }
}
