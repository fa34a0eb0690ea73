/*
 * A snackbar view loaded from a nib that binds to an ISnackbarPayload data context. It lays out a
 * message, an optional icon and an optional action button by switching its outlet constraints on
 * and off. Bindings push the message, button text, icon name and style into setters, and each of
 * those setters rebuilds the layout. The style setter also recolours the view. The layout first
 * applies the scheme's default margins, then chooses the icon arrangement from whether IconName is
 * empty, then the button arrangement from ButtonText and the scheme's button position. All colours
 * and margins are read from the scheme for the current style through ThemeRepository each time
 * they are used.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Common;
using FenvaRex.Mobile.Core.Schemes.Snackbars;
using FenvaRex.Mobile.Core.ViewModels.Base.UILibrary.Base;
using FenvaRex.Mobile.iOS.Bindings;
using FenvaRex.Mobile.iOS.DataSources.TableSources.Delegates;
using FenvaRex.Mobile.Shared.Repositories.Interfaces;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Ios.Binding;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using System.ComponentModel;
using System.Drawing;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    /// <summary>
    /// Registers the class with the Objective-C runtime as "CiSnackbar", so the nib and Interface
    /// Builder can refer to it by that name.
    /// </summary>
    [Register("CiSnackbar"), DesignTimeVisible(true)]
    public class CiSnackbar : CiViewBase
    {
        /// <summary>
        /// The fraction of the action button's current frame height that is added to its top margin
        /// when the button sits on the right. For example, a scheme margin of 8 and a height of 36
        /// give 8 + 0.5 × 36 = 26.
        /// </summary>
        private const float ButtonTopToTopMarginOSAdjustment = 0.5f;

        /// <summary>
        /// Instantiated in XibLoad with this view as owner, which is how the [Outlet] properties
        /// below get connected.
        /// </summary>
        public static readonly UINib Nib = UINib.FromName("CiSnackbar", NSBundle.MainBundle);
        public static readonly NSString Key = new NSString("CiSnackbar");

        private string _message;
        private string _iconName;
        private string _buttonText;

        private SnackbarStyle _snackbarStyle;

        private UITapGestureRecognizer _snackbarTapGestureRecognizer;

        private NSLayoutConstraint _iconHeightConstraint;
        private NSLayoutConstraint _iconWidthConstraint;

        /// <summary>
        /// Null when the data context is anything other than an ISnackbarPayload.
        /// </summary>
        public ISnackbarPayload SnackbarPayload => DataContext as ISnackbarPayload;

        public string IconName
        {
            set
            {
                // A null or empty name hides the icon and anchors the message to the container's
                // leading edge.
                _iconName = value;

                SetConstraints();
            }
        }

        public string ButtonText
        {
            set
            {
                // A null or empty text hides the button and lets the message run to the trailing
                // edge.
                _buttonText = value;

                SetConstraints();
            }
        }

        public string Message
        {
            set
            {
                // The text is not pushed into the label here. Setting it only re-runs the layout,
                // which is rebuilt with whatever style has been set so far. The later
                // SnackbarStyle assignment lays everything out again with its own scheme.
                _message = value;

                SetConstraints();
            }
        }

        /// <summary>
        /// The getter is private, so only OnSnackbarClick reads the command.
        /// </summary>
        public IMvxAsyncCommand SnackbarTappedCommand { private get; set; }

        /// <summary>
        /// Colours are refreshed and the constraints rebuilt here, so margins taken from the new
        /// scheme apply at once.
        /// </summary>
        public SnackbarStyle SnackbarStyle
        {
            set
            {
                _snackbarStyle = value;

                SetColors();
                SetConstraints();
            }
        }

        private bool ButtonShouldBeOnTheRight => CurrentScheme.ButtonPosition == SnackbarButtonPosition.Right;

        /// <summary>
        /// Looked up afresh on each access, so once _snackbarStyle changes, every later margin,
        /// font and colour read uses the new scheme.
        /// </summary>
        private SnackbarScheme CurrentScheme => ThemeRepository.GetCurrentScheme<SnackbarScheme, SnackbarStyle>(_snackbarStyle);

        private SnackbarColorScheme CurrentColorScheme => CurrentScheme.GetCurrentColorScheme(ThemeRepository);

        [Outlet]
        private NSLayoutConstraint ButtonBottomToBottomConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint ButtonTopToMessageBottomConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint ButtonTopToTopConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint IconStartToStartConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint MessageBottomToBottomConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint MessageEndToButtonStartConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint MessageEndToEndConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint MessageStartToIconEndConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint MessageStartToStartConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint MessageTopToTopConstraint { get; set; }

        [Outlet]
        private CiButton SnackbarActionButton { get; set; }

        [Outlet]
        private UIImageView SnackbarIcon { get; set; }

        [Outlet]
        private UILabel SnackbarMessage { get; set; }

        /// <summary>
        /// Exports the Objective-C initWithFrame: selector, so views created natively with a frame
        /// also run Initialize.
        /// </summary>
        [Export("initWithFrame:")]
        public CiSnackbar(RectangleF bounds) : base(bounds)
        {
            Initialize();
        }

        public CiSnackbar(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        public override void ApplyStyle(bool animate = false)
        {
        }

        /// <summary>
        /// The outlets must already be connected by XibLoad. Otherwise these assignments
        /// dereference null properties.
        /// </summary>
        public override void SetColors()
        {
            SnackbarMessage.TextColor = CurrentColorScheme.MessageTextColor;
            SnackbarActionButton.BackgroundColor = CurrentColorScheme.ActionButtonBackgroundColor;
            SnackbarActionButton.TitleColor = CurrentColorScheme.ActionButtonTextColor;
            BackgroundColor = CurrentColorScheme.BackgroundColor;
        }

        protected override void AttachGestureRecognizers()
        {
            // The recognizer is attached to the action button only, so tapping the message area
            // does not run the command.
            _snackbarTapGestureRecognizer = new UITapGestureRecognizer(OnSnackbarClick);
            SnackbarActionButton.AddGestureRecognizer(_snackbarTapGestureRecognizer);
        }

        protected override void DetachGestureRecognizers()
        {
            // The null-conditional lets detaching run even after ReleaseDesignerOutlets has
            // cleared the button.
            SnackbarActionButton?.RemoveGestureRecognizer(_snackbarTapGestureRecognizer);
        }

        private void Initialize()
        {
            // XibLoad must come first, because Bind targets outlets that exist only once the nib
            // has been instantiated.
            XibLoad();
            Bind();
        }

        private void XibLoad()
        {
            // The first top-level object of the nib is the content view. It is sized to this
            // view's bounds and made clear, so the snackbar's own BackgroundColor shows through.
            var view = Nib.Instantiate(this, null)[0] as UIView;
            view.Frame = this.Bounds;
            view.BackgroundColor = UIColor.Clear;
            AddSubview(view);
        }

        private void Bind()
        {
            // The source type is object, so each path casts to ISnackbarPayload. That makes the
            // bindings depend on the data context implementing the interface.
            var bindingSet = this.CreateBindingSet<CiSnackbar, object>();
            // ActionButtonText is bound twice. Here it goes straight to the button, and below it
            // goes to ButtonText, which decides whether a button layout is used at all.
            bindingSet.Bind(SnackbarActionButton).To(m => ((ISnackbarPayload)m).ActionButtonText);
            bindingSet.Bind(this).For(v => v.Message).To(m => ((ISnackbarPayload)m).Message);
            bindingSet.Bind(this).For(v => v.ButtonText).To(m => ((ISnackbarPayload)m).ActionButtonText);
            bindingSet.Bind(this).For(v => v.SnackbarTappedCommand).To(m => ((ISnackbarPayload)m).SnackbarTappedCommand).WithConversion(new TaskToCommandValueConverter());
            bindingSet.Bind(this).For(v => v.IconName).To(m => ((ISnackbarPayload)m).IconName);
            bindingSet.Bind(this).For(v => v.SnackbarStyle).To(m => ((ISnackbarPayload)m).SnackbarStyle);
            // The layout methods also write the button's Hidden value from the button text, so
            // visibility ends up as whichever of the two writes came last.
            bindingSet.Bind(SnackbarActionButton).For(v => v.Hidden).To(m => ((ISnackbarPayload)m).HideButton);
            bindingSet.Apply();
        }

        private void SetTextStyle()
        {
            //Font
            SnackbarMessage.Font = Font.Get(ThemeRepository, CurrentScheme.FontName, CurrentScheme.FontSize, CurrentScheme.FontWeight);
        }

        /// <summary>
        /// Writes margin constants only. Which constraints are active is left to the icon and
        /// button steps that SetConstraints runs next.
        /// </summary>
        private void SetDefaultConstrains()
        {
            MessageTopToTopConstraint.Constant = CurrentScheme.MessageTopMargin;
            MessageStartToStartConstraint.Constant = CurrentScheme.MessageLeftMargin;
            ButtonBottomToBottomConstraint.Constant = CurrentScheme.ActionButtonBottomMargin;
            ButtonTopToMessageBottomConstraint.Constant = CurrentScheme.ActionButtonTopMargin;
            MessageEndToButtonStartConstraint.Constant = CurrentScheme.ButtonLeftMargin;
        }

        private void SetConstraintsConstants()
        {
            MessageTopToTopConstraint.Constant = CurrentScheme.MessageTopMargin;
            MessageStartToStartConstraint.Constant = CurrentScheme.MessageLeftMargin;
            ButtonBottomToBottomConstraint.Constant = CurrentScheme.ActionButtonBottomMargin;
            ButtonTopToTopConstraint.Constant = CurrentScheme.ActionButtonTopMargin;
            MessageEndToButtonStartConstraint.Constant = CurrentScheme.ButtonLeftMargin;
            IconStartToStartConstraint.Constant = CurrentScheme.IconLeftMargin;
        }

        /// <summary>
        /// Example: icon "info" with empty button text shows the icon and starts the message at the
        /// icon's end plus MessageIconMargin. It then hides the button and pins the message to the
        /// trailing edge with MessageRightMargin, and to both the top and the bottom.
        /// </summary>
        private void SetConstraints()
        {
            SetDefaultConstrains();

            if (string.IsNullOrEmpty(_iconName))
                SetConstraintsWithoutIcon();
            else
                SetConstraintsWithIcon();

            SetButtonConstraints();
        }

        private void SetIconConstraints()
        {
            // Creates the size constraints once and updates their constants on later calls.
            if (_iconHeightConstraint == null)
            {
                _iconHeightConstraint = SnackbarIcon.HeightAnchor.ConstraintEqualTo(CurrentScheme.IconSize);
                _iconWidthConstraint = SnackbarIcon.WidthAnchor.ConstraintEqualTo(CurrentScheme.IconSize);
            }

            _iconHeightConstraint.Constant = CurrentScheme.IconSize;
            _iconWidthConstraint.Constant = CurrentScheme.IconSize;
            // These stay active even after the icon is later hidden, because the no-icon path
            // never touches them.
            _iconHeightConstraint.Active = true;
            _iconWidthConstraint.Active = true;
        }

        private void SetConstraintsWithoutIcon()
        {
            // Without an icon, the message's leading edge uses the MessageLeftMargin constant
            // written by SetDefaultConstrains.
            SnackbarIcon.Hidden = true;
            IconStartToStartConstraint.Active = false;
            MessageStartToIconEndConstraint.Active = false;
            MessageStartToStartConstraint.Active = true;
        }

        private void SetConstraintsWithIcon()
        {
            SnackbarIcon.Hidden = false;
            // UIImage.FromBundle returns null for an unknown name, which leaves the image view
            // empty while its space is still reserved.
            SnackbarIcon.Image = UIImage.FromBundle(_iconName);
            IconStartToStartConstraint.Constant = CurrentScheme.IconLeftMargin;
            IconStartToStartConstraint.Active = true;
            MessageStartToIconEndConstraint.Constant = CurrentScheme.MessageIconMargin;
            MessageStartToIconEndConstraint.Active = true;
            // In both icon paths, exactly one of the two message-leading constraints ends up
            // active.
            MessageStartToStartConstraint.Active = false;
            SetIconConstraints();
        }

        private void SetButtonConstraints()
        {
            if (string.IsNullOrEmpty(_buttonText))
                SetConstraintsWithoutButton();
            else
                SetConstraintsWithButton();
        }

        /// <summary>
        /// The message takes the full width and height: it is pinned to the top, bottom and
        /// trailing edge, and every button constraint is switched off.
        /// </summary>
        private void SetConstraintsWithoutButton()
        {
            SnackbarActionButton.Hidden = true;
            MessageEndToButtonStartConstraint.Active = false;
            MessageEndToEndConstraint.Constant = CurrentScheme.MessageRightMargin;
            MessageEndToEndConstraint.Active = true;
            MessageBottomToBottomConstraint.Active = true;
            MessageTopToTopConstraint.Active = true;
            ButtonTopToTopConstraint.Active = false;
            ButtonTopToMessageBottomConstraint.Active = false;
            ButtonBottomToBottomConstraint.Active = false;
        }

        private void SetConstraintsWithButton()
        {
            // The position comes from the scheme for the current style, not from the payload.
            if (ButtonShouldBeOnTheRight)
                SetConstraintsWithButtonOnTheRight();
            else
                SetConstraintWithButtonOnTheBottom();
        }

        /// <summary>
        /// Places the button beside the message. Both the message and the button are pinned to the
        /// top and bottom edges, and the message ends where the button starts.
        /// </summary>
        private void SetConstraintsWithButtonOnTheRight()
        {
            SnackbarActionButton.Hidden = false;
            MessageEndToButtonStartConstraint.Constant = CurrentScheme.ButtonLeftMargin;
            MessageEndToButtonStartConstraint.Active = true;
            MessageEndToEndConstraint.Active = false;
            ButtonBottomToBottomConstraint.Active = true;
            // Uses the button's frame height from its last layout pass, so the offset changes with
            // the button's current size.
            ButtonTopToTopConstraint.Constant = CurrentScheme.ActionButtonTopMargin + (ButtonTopToTopMarginOSAdjustment * SnackbarActionButton.Frame.Height);
            ButtonTopToTopConstraint.Active = true;
            MessageBottomToBottomConstraint.Active = true;
            MessageTopToTopConstraint.Active = true;
            ButtonTopToMessageBottomConstraint.Active = false;
        }

        /// <summary>
        /// Stacks the button under the message. The message keeps only its top pin, and the button
        /// spans from the message's bottom to the container's bottom.
        /// </summary>
        private void SetConstraintWithButtonOnTheBottom()
        {
            MessageEndToEndConstraint.Constant = CurrentScheme.MessageRightMargin;
            SnackbarActionButton.Hidden = false;
            ButtonBottomToBottomConstraint.Constant = CurrentScheme.ActionButtonBottomMargin;
            ButtonBottomToBottomConstraint.Active = true;
            ButtonTopToMessageBottomConstraint.Constant = CurrentScheme.ActionButtonTopMargin;
            ButtonTopToMessageBottomConstraint.Active = true;
            MessageEndToButtonStartConstraint.Active = false;
            MessageEndToEndConstraint.Active = true;
            MessageBottomToBottomConstraint.Active = false;
            MessageTopToTopConstraint.Active = true;
            ButtonTopToTopConstraint.Active = false;
        }

        private void OnSnackbarClick()
        {
            // Does nothing when no command is bound.
            SnackbarTappedCommand?.Execute();
        }

        /// <summary>
        /// Disposes each outlet's native wrapper and sets the property to null, so later
        /// null-conditional calls such as the one in DetachGestureRecognizers skip it.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            ButtonBottomToBottomConstraint?.Dispose();
            ButtonBottomToBottomConstraint = null;

            ButtonTopToMessageBottomConstraint?.Dispose();
            ButtonTopToMessageBottomConstraint = null;

            ButtonTopToTopConstraint?.Dispose();
            ButtonTopToTopConstraint = null;

            IconStartToStartConstraint?.Dispose();
            IconStartToStartConstraint = null;

            MessageBottomToBottomConstraint?.Dispose();
            MessageBottomToBottomConstraint = null;

            MessageEndToButtonStartConstraint?.Dispose();
            MessageEndToButtonStartConstraint = null;

            MessageEndToEndConstraint?.Dispose();
            MessageEndToEndConstraint = null;

            MessageStartToIconEndConstraint?.Dispose();
            MessageStartToIconEndConstraint = null;

            MessageStartToStartConstraint?.Dispose();
            MessageStartToStartConstraint = null;

            MessageTopToTopConstraint?.Dispose();
            MessageTopToTopConstraint = null;

            SnackbarActionButton?.Dispose();
            SnackbarActionButton = null;

            SnackbarIcon?.Dispose();
            SnackbarIcon = null;

            SnackbarMessage?.Dispose();
            SnackbarMessage = null;
        }
    }
}
