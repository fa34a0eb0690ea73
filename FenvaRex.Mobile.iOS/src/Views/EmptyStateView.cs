/*
 * Shows an empty-state panel made of an optional image, header, message and action button, and
 * collapses each part whose value is blank. Each setter writes its value into the outlet and
 * passes a null-or-whitespace test to EmptyViewStateViewHelper, which toggles the part together
 * with its height constraint. Taps on the button run ClickCommand. The command's CanExecute sets
 * the button's title colour, and CanExecute together with an async command's running state sets
 * whether the button is enabled. When the view enters a window, the stored header, message and
 * command are read again to restyle it.
 */
using System;
using System.Drawing;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Util;
using Foundation;
using MvvmCross.Commands;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views
{
    [Register("EmptyStateView")]
    public class EmptyStateView : CiViewBase
    {
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(nameof(EmptyStateView));

        /// <summary>
        /// These fields keep the last values passed to the setters. SetColors reads _header and
        /// _message back from here to refresh the label text.
        /// </summary>
        string _imageName;
        string _header;
        string _message;
        string _buttonText;

        /// <summary>
        /// This is the command the button currently runs. The ClickCommand setter swaps it and
        /// moves the CanExecuteChanged subscription along with it.
        /// </summary>
        IMvxCommand _clickCommand;

        UITapGestureRecognizer _buttonTapGestureRecognizer;

        /// <summary>
        /// Every constructor runs Initialize, so the tap recognizer and the height-constraint setup
        /// exist before any setter toggles visibility.
        /// </summary>
        public EmptyStateView()
            : base()
        {
            Initialize();
        }

        public EmptyStateView(RectangleF bounds)
            : base(bounds)
        {
            Initialize();
        }

        public EmptyStateView(IntPtr handle)
            : base(handle)
        {
            Initialize();
        }

        public string ImageName
        {
            set
            {
                _imageName = value;
                // The image is loaded from the app bundle by name.
                EmptyViewImage.Image = UIImage.FromBundle(_imageName);

                // hidden is true for null, empty or whitespace-only names. For example, "  "
                // collapses the image even though FromBundle was still called with it.
                ToggleVisibilityIfNeeded(EmptyViewImage, EmptyViewImageHeightConstraint, String.IsNullOrWhiteSpace(value));
            }
        }

        public string Header
        {
            set
            {
                _header = value;
                EmptyViewHeader.Text = _header;

                ToggleVisibilityIfNeeded(EmptyViewHeader, EmptyViewHeaderHeightConstraint, String.IsNullOrWhiteSpace(value));
            }
        }

        public string Message
        {
            set
            {
                _message = value;
                 EmptyViewMessage.Text = _message;

                ToggleVisibilityIfNeeded(EmptyViewMessage, EmptyViewMessageHeightConstraint, String.IsNullOrWhiteSpace(value));
            }
        }

        public string ButtonText
        {
            set
            {
                _buttonText = value;
                // A null title leaves the button's text, visibility and margin unchanged. An empty
                // or whitespace title still enters this branch and collapses the button.
                if (_buttonText != null)
                {
                    EmptyViewButton.SetTitle(_buttonText.ToUpperInvariant(), UIControlState.Normal);
                    EmptyViewButton.EnableButton();

                    ToggleVisibilityIfNeeded(EmptyViewButton, EmptyViewButtonHeightConstraint, String.IsNullOrWhiteSpace(value));
                    // The gap above the button collapses with it. "" or "  " gives a margin of 0,
                    // while "retry" is shown as "RETRY" with a 20-point margin.
                    EmptyViewButtonTopMarginConstraint.Constant = String.IsNullOrWhiteSpace(value) ? 0 : 20;
                }
            }
        }

        public IMvxCommand ClickCommand
        {
            set
            {
                // The handler is detached from the outgoing async command before the swap. Without
                // this, that command's CanExecuteChanged would keep changing this button. Plain
                // IMvxCommand values are never subscribed here, so they have nothing to detach.
                if (_clickCommand is IMvxAsyncCommand previousAsyncCommand)
                {
                    previousAsyncCommand.CanExecuteChanged -= OnClickCommandCanExecuteChanged;
                }

                _clickCommand = value;

                if (_clickCommand is IMvxAsyncCommand asyncCommand)
                {
                    asyncCommand.CanExecuteChanged += OnClickCommandCanExecuteChanged;
                }

                // Tie button's UI enabled state to `ClickCommand.CanExecute`.
                bool isCommandExecuting = value is IMvxAsyncCommand mvxAsyncCommand && mvxAsyncCommand.IsRunning;
                // A null command counts as not executable, which gives a disabled button with the
                // disabled title colour. The colour depends on CanExecute alone, while Enabled is
                // also off while an async command is running.
                bool canExecuteClickCommand = _clickCommand?.CanExecute(null) ?? false;

                EmptyViewButton.SetTitleColor(canExecuteClickCommand ? CiColors.TextButtonEnabled : CiColors.TextButtonDisabled, UIControlState.Normal);
                EmptyViewButton.Enabled = canExecuteClickCommand && !isCommandExecuting;
            }
        }
        
        /// <summary>
        /// These report hidden state by reading the height constraint, so each is true only while
        /// the matching constant is 0.
        /// </summary>
        public bool IsButtonHidden => EmptyViewButtonHeightConstraint.Constant == 0;

        public bool IsHeaderHidden => EmptyViewHeaderHeightConstraint.Constant == 0;

        public bool IsMessageHidden => EmptyViewMessageHeightConstraint.Constant == 0;

        /// <summary>
        /// Re-applies the header and message text from the stored fields and sets their colours.
        /// The image and the button title are not touched here.
        /// </summary>
        public override void SetColors()
        {
            EmptyViewHeader.Text = _header;
            EmptyViewHeader.TextColor = CiColors.TextHeading;

            EmptyViewMessage.Text = _message;
            EmptyViewMessage.TextColor = CiColors.TextBody;

            // The title colour follows CanExecute of the current command, as in ClickCommand.
            EmptyViewButton.SetTitleColor((_clickCommand?.CanExecute(null) ?? false) ? CiColors.TextButtonEnabled : CiColors.TextButtonDisabled, UIControlState.Normal);
        }

        public override void ApplyStyle(bool animate = false)
        {
            SetupAccessibilityIdentifiers();
        }

        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);
            // window is null when the view is leaving a window, so styling runs only on arrival,
            // with ApplyStyle before SetColors.
            if (window != null)
            {
                ApplyStyle();
                SetColors();
            }
        }

        void Initialize()
        {
            // With CancelsTouchesInView set to false, the button still receives its own touches
            // alongside the recognizer. The recognizer's tap calls OnButtonTap.
            _buttonTapGestureRecognizer = new UITapGestureRecognizer(OnButtonTap)
            {
                CancelsTouchesInView = false
            };

            EmptyViewButton.TitleLabel.Layer.ShouldRasterize = false;
            EmptyViewButton.IsHighlightable = true;
            EmptyViewButton.UserInteractionEnabled = true;
            EmptyViewButton.AddGestureRecognizer(_buttonTapGestureRecognizer);

            // Each of the four height constraints is handed to EmptyViewStateViewHelper, together
            // with Container, before any setter toggles visibility.
            SetUpZeroHeightConstraints();
        }

        /// <summary>
        /// Only async commands are subscribed, so only they reach this handler. It reads the
        /// running state from the sender and CanExecute from _clickCommand, and it updates Enabled
        /// but not the title colour.
        /// </summary>
        void OnClickCommandCanExecuteChanged(object sender, EventArgs e)
        {
            bool isCommandExecuting = sender is IMvxAsyncCommand mvxAsyncCommand && mvxAsyncCommand.IsRunning;
            bool isEnabled = _clickCommand?.CanExecute(null) ?? false;

            EmptyViewButton.Enabled = isEnabled && !isCommandExecuting;
        }

        void OnButtonTap()
        {
            // When no command is set, a tap does nothing.
            _clickCommand?.Execute();
        }

        void SetUpZeroHeightConstraints()
        {
            SetUpZeroHeightConstraint(EmptyViewImageHeightConstraint);
            SetUpZeroHeightConstraint(EmptyViewHeaderHeightConstraint);
            SetUpZeroHeightConstraint(EmptyViewMessageHeightConstraint);
            SetUpZeroHeightConstraint(EmptyViewButtonHeightConstraint);
        }

        void SetUpZeroHeightConstraint(NSLayoutConstraint constraint)
        {
            var zeroHeightConstraint = EmptyViewStateViewHelper.PrepareZeroHeightConstraint(constraint);
            EmptyViewStateViewHelper.DecorateConstraintIfNeeded(constraint, zeroHeightConstraint, Container);
        }

        void ToggleVisibilityIfNeeded(UIView view, NSLayoutConstraint zeroHeightConstraint, bool hidden)
        {
            EmptyViewStateViewHelper.ToggleVisibilityIfNeeded(view, zeroHeightConstraint, hidden);
        }

        [Outlet]
        UIView Container { get; set; }

        [Outlet]
        CiButton EmptyViewButton { get; set; }

        [Outlet]
        NSLayoutConstraint EmptyViewButtonHeightConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint EmptyViewButtonTopMarginConstraint { get; set; }

        [Outlet]
        CiLabel EmptyViewHeader { get; set; }

        [Outlet]
        NSLayoutConstraint EmptyViewHeaderHeightConstraint { get; set; }

        [Outlet]
        UIImageView EmptyViewImage { get; set; }

        [Outlet]
        NSLayoutConstraint EmptyViewImageHeightConstraint { get; set; }

        [Outlet]
        CiLabel EmptyViewMessage { get; set; }

        [Outlet]
        NSLayoutConstraint EmptyViewMessageHeightConstraint { get; set; }

        /// <summary>
        /// Disposes each connected outlet and clears its reference, so a second call finds nothing
        /// left to release.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (Container != null)
            {
                Container.Dispose();
                Container = null;
            }

            if (EmptyViewButton != null)
            {
                EmptyViewButton.Dispose();
                EmptyViewButton = null;
            }

            if (EmptyViewButtonHeightConstraint != null)
            {
                EmptyViewButtonHeightConstraint.Dispose();
                EmptyViewButtonHeightConstraint = null;
            }

            if (EmptyViewButtonTopMarginConstraint != null)
            {
                EmptyViewButtonTopMarginConstraint.Dispose();
                EmptyViewButtonTopMarginConstraint = null;
            }

            if (EmptyViewHeader != null)
            {
                EmptyViewHeader.Dispose();
                EmptyViewHeader = null;
            }

            if (EmptyViewHeaderHeightConstraint != null)
            {
                EmptyViewHeaderHeightConstraint.Dispose();
                EmptyViewHeaderHeightConstraint = null;
            }

            if (EmptyViewImage != null)
            {
                EmptyViewImage.Dispose();
                EmptyViewImage = null;
            }

            if (EmptyViewImageHeightConstraint != null)
            {
                EmptyViewImageHeightConstraint.Dispose();
                EmptyViewImageHeightConstraint = null;
            }

            if (EmptyViewMessage != null)
            {
                EmptyViewMessage.Dispose();
                EmptyViewMessage = null;
            }

            if (EmptyViewMessageHeightConstraint != null)
            {
                EmptyViewMessageHeightConstraint.Dispose();
                EmptyViewMessageHeightConstraint = null;
            }
        }
    }
}
