/*
 * A UIKit button that styles itself from a shared color scheme, chosen by its size style, and from
 * its own state: Enabled, Disabled, Active, Highlight or HighlightToActive. Setters such as
 * Enabled, Highlighted, ButtonStyle and Bounds turn UIKit changes into new _buttonState or
 * _buttonStyle values and then run ApplyStyle again. ApplyStyle rebuilds the layer, font, colors,
 * images, corner radius, badge and border, in that order. The theme comes from an IThemeRepository
 * resolved from the MvvmCross container, and an Xl button in dark theme gets a gradient sublayer
 * while it is Active. An optional badge is drawn as two named sublayers centered on the top-right
 * corner, and taps while Disabled are throttled and forwarded to DisabledClickCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Constants.UILibrary.Styles;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Buttons;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Core.UILibrary.Styles;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.Utilities.Color;
using FenvaRex.Mobile.iOS.Utilities;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using MvvmCross.Commands;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    /// <summary>
    /// A custom UIButton to align with the FenvaRex styling framework
    /// </summary>
    [Register("CiButton"), DesignTimeVisible(true)]
    public class CiButton : UIButton, INotifyPropertyChanged, ICiViewBase, ISpotlightPOHolder
    {
        /// <summary>
        /// Vertical content inset in points, applied to top and bottom in Initialize.
        /// </summary>
        const int IconCommonPadding = 4;
        /// <summary>
        /// The corner radius is half the height, which gives fully rounded ends; a 40-point button
        /// gets radius 20.
        /// </summary>
        const float CornerRadiusMultiplier = .5f;
        ButtonStyle _buttonStyle;
        ButtonState _buttonState = ButtonState.Enabled;
        CAShapeLayer _badgeLayer;
        int? _badgeNumber;
        string _imageName;
        NSLayoutConstraint _heightConstraint;
        ISpotlightPO _spotlightPO;
        CATextLayer _textLayer;
        IBadgePO _badgePO;
        /// <summary>
        /// Unix time in milliseconds of the last disabled tap that was forwarded. It starts at 0,
        /// so the first disabled tap always passes the 2000 ms throttle.
        /// </summary>
        decimal _lastDisabledButtonClickedTimestamp;
        bool _isBusy;
        UIActivityIndicatorView _activityIndicatorView;
        /// <summary>
        /// Horizontal gradient from the left edge to the middle. It only gets colors and a place
        /// behind the content while IsGradientBackground holds.
        /// </summary>
        readonly CAGradientLayer _gradientLayer = new CAGradientLayer
        {
            StartPoint = new CGPoint(0, .5),
            EndPoint = new CGPoint(0.5, .5)
        };
        /// <summary>
        /// Backing delegate for PropertyChanged, raised through OnPropertyChanged.
        /// </summary>
        PropertyChangedEventHandler _propertyChanged;
        IMvxAsyncCommand _disabledClickCommand;

        #region Constructors
        /// <summary>
        /// Constructor
        /// called when created from code
        /// </summary>
        public CiButton() : base()
        {
            Initialize();
        }

        /// <summary>
        /// Constructor
        /// called when created from storyboard/xib
        /// </summary>
        public CiButton(IntPtr handle) : base(handle)
        {
            Initialize();
        }
        #endregion

        #region Public Properties
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => _propertyChanged += value;
            remove => _propertyChanged -= value;
        }

        /// <summary>
        /// Resolved from the MvvmCross IoC container as the instance is created, before any
        /// constructor body, so Initialize can already read the theme.
        /// </summary>
        public IThemeRepository ThemeRepository { get; } = MvvmCross.Mvx.IoCProvider.Resolve<IThemeRepository>();

        /// <summary>
        /// Write-only. Storing the value only raises PropertyChanged with the name "SpotlightPO".
        /// </summary>
        public ISpotlightPO SpotlightPO
        {
            set
            {
                _spotlightPO = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Highlighting changes the state only when the button is both Selected and Enabled, moving
        /// between Active and HighlightToActive. In every other case the setter returns without
        /// touching the state.
        /// </summary>
        public override bool Highlighted
        {
            set
            {
                if (!Selected || !Enabled)
                    return;

                ButtonState = value ? ButtonState.HighlightToActive : ButtonState.Active;

                UpdateButtonState();
            }
        }

        /// <summary>
        /// Ignored while busy, so IsBusy keeps the button disabled. Otherwise it maps to Enabled or
        /// Disabled. ApplyStyle runs here even if the ButtonState setter already ran it, because
        /// that setter does nothing when the state is unchanged.
        /// </summary>
        public override bool Enabled
        {
            set
            {
                if (_isBusy)
                    return;

                ButtonState = value ? ButtonState.Enabled : ButtonState.Disabled;

                UpdateButtonState();
                ApplyStyle(true);

                if (_buttonStyle == ButtonStyle.Xl)
                    SetNeedsDisplay();
            }
        }

        /// <summary>
        /// Each resize refreshes the radius and border and rebuilds the badge, whose position
        /// depends on the layer width. It also keeps the gradient layer the same size as the
        /// button.
        /// </summary>
        public override CGRect Bounds
        {
            set
            {
                base.Bounds = value;

                SetCornerRadius();
                SetBorderColorAccordingToState();

                if (_badgePO != null)
                {
                    AddBadgeIfNeeded();
                }

                if (IsGradientBackground)
                    _gradientLayer.Frame = Layer.Bounds;
                
                SetNeedsLayout();
                SetNeedsDisplay();
            }
        }

        /// <summary>
        /// Changing the size style sets the height constraint to that style's height, then
        /// refreshes font, colors and images and rebuilds the badge. It does not run the full
        /// ApplyStyle.
        /// </summary>
        public ButtonStyle ButtonStyle
        {
            set
            {
                _buttonStyle = value;
                SetButtonHeightIfNeeded(value.GetHeight());

                SetTextStyle();
                SetColors();
                SetImage();

                AddBadgeIfNeeded();
            }
        }

        /// <summary>
        /// Order matters here. Clearing _isBusy first lets Enabled = true get past the busy guard.
        /// Setting _isBusy only after Enabled = false lets the disable take effect before later
        /// Enabled changes are ignored. So IsBusy = true disables and locks the button, and IsBusy
        /// = false unlocks and re-enables it.
        /// </summary>
        public bool IsBusy
        {
            set
            {
                if (!value)
                    _isBusy = false;
                Enabled = !value;
                _isBusy = value;

                // The spinner is only shown or hidden when an indicator view exists.
                if (_activityIndicatorView != null)
                {
                    AddOrRemoveIndicator(value);
                }
            }
        }

        /// <summary>
        /// Assigning the same name is ignored, so images are reloaded only on a real change.
        /// </summary>
        public string ImageName
        {
            set
            {
                if (_imageName == value)
                    return;

                _imageName = value;
                SetImage();
            }
        }

        /// <summary>
        /// If a badge with this Id is already a sublayer, it is kept. Otherwise the badge is
        /// rebuilt, and a null value just removes the current badge.
        /// </summary>
        public IBadgePO BadgePO
        {
            set
            {
                _badgePO = value;
                if (_badgePO != null && Layer.FindSublayer(_badgePO.Id.ToString()) != null)
                {
                    return;
                }

                AddBadgeIfNeeded();
            }
        }

        /// <summary>
        /// Stored for the TouchUpInside handler installed in Initialize, which runs it only while
        /// the button is Disabled.
        /// </summary>
        public IMvxAsyncCommand DisabledClickCommand
        {
            set
            {
                _disabledClickCommand = value;
            }
        }
        #endregion

        #region Private Properties
        string InvalidButtonTypeMessage => $"The ButtonType: {_buttonStyle} is either invalid or unknown!";

        /// <summary>
        /// All size styles from Xs to Xl, plus LightMd, share one per-state scheme chosen by
        /// whether the theme is light. Any other style throws InvalidOperationException.
        /// </summary>
        Dictionary<ButtonState, ButtonColorScheme> ColorScheme
        {
            get
            {
                bool themeIsLight = ThemeRepository.ThemeIsLight;

                switch (_buttonStyle)
                {
                    case ButtonStyle.Xs:
                    case ButtonStyle.Sm:
                    case ButtonStyle.Md:
                    case ButtonStyle.Lg:
                    case ButtonStyle.Xl:
                    case ButtonStyle.LightMd:
                        return Core.Schemes.Buttons.ButtonScheme.ColorScheme(themeIsLight);
                    default:
                        throw new InvalidOperationException(InvalidButtonTypeMessage);
                }
            }
        }

        /// <summary>
        /// Looks up the colors for the current state. The dictionary indexer throws
        /// KeyNotFoundException if the scheme has no entry for that state.
        /// </summary>
        ButtonColorScheme CurrentColorScheme => ColorScheme[_buttonState];

        /// <summary>
        /// Scaled size scheme for Xs through Xl. Any other style, LightMd included, throws.
        /// </summary>
        ButtonScheme CurrentScheme
        {
            get
            {
                bool themeIsLight = ThemeRepository.ThemeIsLight;

                switch (_buttonStyle)
                {
                    case ButtonStyle.Xs:
                    case ButtonStyle.Sm:
                    case ButtonStyle.Md:
                    case ButtonStyle.Lg:
                    case ButtonStyle.Xl:
                        return _buttonStyle.ScaledScheme(themeIsLight);
                    default:
                        throw new InvalidOperationException(InvalidButtonTypeMessage);
                }
            }
        }

        /// <summary>
        /// Three-digit numbers get a wider badge: above 99 gives 16, and anything else, including
        /// null, gives 12.
        /// </summary>
        int BadgeRadius => _badgeNumber > 99 ? 16 : 12;

        /// <summary>
        /// Setting the same state does nothing. A real change raises PropertyChanged as
        /// "ButtonState" and restyles with animation.
        /// </summary>
        ButtonState ButtonState
        {
            set
            {
                if (_buttonState == value)
                    return;

                _buttonState = value;
                OnPropertyChanged();
                ApplyStyle(true);
            }
        }

        /// <summary>
        /// Uses the static Core.Services.ThemeRepository.Theme, not the injected repository. The
        /// gradient applies only to Xl in dark theme while Active or HighlightToActive.
        /// </summary>
        bool IsGradientBackground => Core.Services.ThemeRepository.Theme == ThemeMode.Dark
                                     && (_buttonState == ButtonState.Active || _buttonState == ButtonState.HighlightToActive)
                                     && _buttonStyle == ButtonStyle.Xl;

        #endregion

        #region Button Methods
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
        }

        /// <summary>
        /// Storyboard-loaded buttons run Initialize here, after the nib has set their properties.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            Initialize();
        }

        /// <summary>
        /// Restyles without animation each time the button is about to move into, or out of, a
        /// superview.
        /// </summary>
        public override void WillMoveToSuperview(UIView newsuper)
        {
            ApplyStyle();
        }

        /// <summary>
        /// Every image assignment, including the five in SetImage(), is followed by replacing the
        /// image view's image with its normal or disabled variant.
        /// </summary>
        public override void SetImage(UIImage image, UIControlState forState)
        {
            base.SetImage(image, forState);

            ChangeImageRenderingMode();
        }

        /// <summary>
        /// Used to apply the calculated colors to the button
        /// </summary>
        public void SetColors()
        {
            // Runs only the non-animated color pass; shape, images and badge are left unchanged.
            SetColorsAccordingToState();
        }

        /// <summary>
        /// Align the button properties with the FenvaRex styling framework
        /// </summary>
        public void ApplyStyle(bool animate = false)
        {
            // Order matters: SetLayer sets a radius from the style height, and SetCornerRadius
            // then overrides it with the height constraint. AddBadgeIfNeeded replaces any earlier
            // badge.
            SetLayer();
            SetTextStyle();
            SetColorsAccordingToState(animate);
            SetImage();
            SetCornerRadius();
            AddBadgeIfNeeded();
            SetBorderColorAccordingToState();
        }
        #endregion

        #region Helpers
        /// <summary>
        /// CallerMemberName fills propertyName with the calling member, for example "SpotlightPO"
        /// or "ButtonState".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Constructor function to be called from all other constructors
        /// </summary>
        void Initialize()
        {
            // A light theme starts the button as LightMd, a dark theme as Md.
            var theme = ThemeRepository.ThemeIsLight ? ThemeMode.Light : ThemeMode.Dark;
            var buttonStyle = theme == ThemeMode.Light ? ButtonStyle.LightMd : ButtonStyle.Md;

            _buttonStyle = buttonStyle;

            // Set Padding
            ContentEdgeInsets = new UIEdgeInsets(IconCommonPadding, 0, IconCommonPadding, 0);

            // Going through the setter creates the height constraint and sets font, colors and
            // images before the full ApplyStyle runs.
            ButtonStyle = buttonStyle;

            ApplyStyle();

            // Inserting at index 0 puts the gradient behind all other sublayers, including the
            // title and image.
            if (IsGradientBackground)
                Layer.InsertSublayer(_gradientLayer, 0);

            // The handler reacts only while Disabled; taps in any other state are left to other
            // subscribers.
            TouchUpInside += (sender, e) =>
            {
                if (_buttonState == ButtonState.Disabled)
                {
                    // Captured before switching to the main thread, so the throttle uses the
                    // actual tap time.
                    var lastClickedTimestamp = DateTime.Now.UnixTimestampInMilliseconds();

                    InvokeOnMainThread(async () =>
                                       {
                                           // Taps within 2000 ms of the last forwarded one are
                                           // dropped. If the last one was forwarded at 10,000 ms,
                                           // a tap at 11,500 is ignored and one at 12,000 is
                                           // forwarded.
                                           if (lastClickedTimestamp < _lastDisabledButtonClickedTimestamp + 2000) return;
                                           _lastDisabledButtonClickedTimestamp = lastClickedTimestamp;

                                           if (_disabledClickCommand != null) await _disabledClickCommand.ExecuteAsync(this);
                                       });
                }
            };
        }

        /// <summary>
        /// The UIImage may includes a circular padding, to ensure it is colored properly this function fixes that
        /// </summary>
        void ChangeImageRenderingMode()
        {
            // Without an image view there is nothing to swap.
            if (ImageView == null)
                return;

            // Any state other than Disabled uses the normal variant; only Disabled uses the
            // disabled variant.
            if (_buttonState != ButtonState.Disabled)
            {
                ImageView.Image = ImageView.AylienNormalOnboardingImage();
            }
            else
            {
                ImageView.Image = ImageView.AylienDisabledOnboardingImage();
            }
        }

        void SetLayer()
        {
            // Link buttons have no border or fill and color only the title, separately for each
            // control state.
            if (_buttonStyle == ButtonStyle.Link)
            {
                Layer.BorderWidth = 0;
                Layer.BackgroundColor = UIColor.Clear.CGColor;
                SetTitleColor(ThemeRepository.TextColor.ToNativeColor(), UIControlState.Normal);
                SetTitleColor(ThemeRepository.Highlight.ToNativeColor(), UIControlState.Highlighted);
                SetTitleColor(ThemeRepository.Highlight.ToNativeColor(), UIControlState.Focused);
                SetTitleColor(ThemeRepository.TextColor30.ToNativeColor(), UIControlState.Disabled);
            }
            else
            {
                // All other styles get a radius of half the style's height.
                Layer.CornerRadius = _buttonStyle.GetHeight() * CornerRadiusMultiplier;
            }

            if (IsGradientBackground)
            {
                // The gradient is inserted only once; later calls just resize it.
                if (_gradientLayer.SuperLayer == null)
                    Layer.InsertSublayer(_gradientLayer, 0);

                _gradientLayer.Frame = Layer.Bounds;

                // To support both dark and light mode, CGColor  must be used, which
                // may need to re-check when app-theme is changed,
                // that is why this assignment exists in SetLayer() too.
                _gradientLayer.Colors = Core.Utilities.Color.GradientColors.BlueButtonBannerGradiant;
            }
            else
            {
                // Clearing the colors leaves the layer in place but hides it.
                _gradientLayer.Colors = null;
            }
        }

        void SetImage()
        {
            // Each control state gets its own icon from IconProvider at scale 1. Every call goes
            // through the overridden SetImage, which then swaps in the normal or disabled variant.
            SetImage(IconProvider.GetImage(_imageName, 1, UIControlState.Normal), UIControlState.Normal);
            SetImage(IconProvider.GetImage(_imageName, 1, UIControlState.Selected), UIControlState.Selected);
            SetImage(IconProvider.GetImage(_imageName, 1, UIControlState.Disabled), UIControlState.Disabled);
            SetImage(IconProvider.GetImage(_imageName, 1, UIControlState.Focused), UIControlState.Focused);
            SetImage(IconProvider.GetImage(_imageName, 1, UIControlState.Highlighted), UIControlState.Highlighted);
        }

        /// <summary>
        /// This function creates and adds a badge if required, the badge shows the text of the badge presentation object
        /// </summary>
        void AddBadgeIfNeeded()
        {
            // Removing first means repeated calls from Bounds, ButtonStyle or ApplyStyle never
            // stack badges.
            RemoveBadge();

            if (_badgePO == null)
                return;

            var badgeRadius = BadgeRadius;

            // A pill twice as wide as it is tall; with radius 12 the badge is 24 by 12 points.
            // Position (width, 0) with the default center anchor centers it on the top-right
            // corner. Its name is the badge Id, which RemoveBadge and the BadgePO setter search
            // for.
            _badgeLayer = new CAShapeLayer
            {
                Name = _badgePO.Id.ToString(),
                Bounds = new CGRect(0, 0, badgeRadius * 2, badgeRadius),
                Position = new CGPoint(Layer.Bounds.Size.Width, 0),
                FillColor = ThemeRepository.Highlight.ToNativeColor().CGColor,
                Path = UIBezierPath.FromRoundedRect(new CGRect(0, 0, badgeRadius * 2, badgeRadius), badgeRadius).CGPath,
                CornerRadius = badgeRadius
            };

            // Shares the badge's bounds and position, so the centered text sits on top of it. The
            // "TL_" prefix keeps its name apart from the badge layer for removal.
            _textLayer = new CATextLayer
            {
                Name = $"TL_{_badgePO.Id}",
                AlignmentMode = CATextLayer.AlignmentCenter,
                Bounds = _badgeLayer.Bounds,
                ForegroundColor = ThemeRepository.Background.ToNativeColor().CGColor,
                BackgroundColor = UIColor.Clear.CGColor,
                Position = _badgeLayer.Position,
                String = _badgePO.Text,
                FontSize = 12
            };
            _textLayer.SetFont(FontString.Circular.Bold);
            // The badge is added before the text, so the text draws above the fill.
            Layer.AddSublayer(_badgeLayer);
            Layer.AddSublayer(_textLayer);
        }

        /// <summary>
        /// With the default of false, the spinner is removed.
        /// </summary>
        void AddOrRemoveIndicator(bool addSpinner = false)
        {
            if (addSpinner)
                AddSubview(_activityIndicatorView);
            else
                _activityIndicatorView.RemoveFromSuperview();
        }

        void RemoveBadge()
        {
            if (_badgeLayer == null)
                return;

            // Removes every sublayer whose name matches the current badge or text layer, so stray
            // copies with the same names are cleared too.
            foreach (var subLayer in Layer.Sublayers.Where(l => l.Name == _badgeLayer.Name || l.Name == _textLayer.Name))
            {
                subLayer.RemoveFromSuperLayer();
            }
        }

        void SetTextStyle()
        {
            // The font depends only on the size style.
            TitleLabel.Font = _buttonStyle.ButtonTextFont();
        }

        /// <summary>
        /// Align the button properties with the FenvaRex styling framework
        /// </summary>
        void SetHorizontalAlignment()
        {

            // For Link buttons this swaps image and title. The title moves left by the icon size
            // plus a tenth of the text padding, and the image moves right by the title width plus
            // that padding and the mask inset. A 32-point transparent icon with IconSize 24 gives
            // a mask inset of (32 - 24) / 2 = 4.
            if (_buttonStyle == ButtonStyle.Link)
            {
                // Calculate transparent icon size 
                int transparentIconSize = (int)ImageView.Image.Size.Width;

                // Calculate current mask inset 
                nfloat currentMaskInset = (transparentIconSize - CurrentScheme.IconSize) / 2;

                // Calculate current edge insets 
                nfloat currentEdgeInset = (_buttonStyle.GetHeight() - CurrentScheme.IconButtonHeight) / 2;

                // Set Title and Image edge insets 
                TitleEdgeInsets = new UIEdgeInsets(0, -CurrentScheme.IconSize - (CurrentScheme.TextPadding / 10), 0, CurrentScheme.TextPadding / 10);
                ImageEdgeInsets = new UIEdgeInsets(currentEdgeInset,
                                                   TitleLabel.Frame.Size.Width + (CurrentScheme.TextPadding / 10) + currentMaskInset,
                                                   currentEdgeInset,
                                                   -TitleLabel.Frame.Size.Width - (CurrentScheme.TextPadding / 10) + currentMaskInset);
            }
        }

        void SetCornerRadius()
        {
            if (_heightConstraint != null)
            {
                // Uses the constraint's constant, so a height changed elsewhere still yields a
                // pill shape.
                Layer.CornerRadius = _heightConstraint.Constant * CornerRadiusMultiplier;
            }
        }

        /// <summary>
        /// This function calls all the following functions and decides how the colors should be defined
        /// </summary>
        /// <param name="animated">if true colors will be updated with an animation</param>
        void SetColorsAccordingToState(bool animated = false)
        {
            // Shadow and border are set outside the animation block, so they change at once.
            SetShadowAccordingToState();
            SetBorderColorAccordingToState();

            if (animated)
            {
                // An old-style UIView animation block: the background and title color changes made
                // inside it animate over 0.1 seconds.
                UIView.BeginAnimations("setColors");
                UIView.SetAnimationDuration(.1);
            }

            SetBackgroundColorAccordingToState();
            SetImageColorAccordingToState();
            SetTitleColors();

            if (animated)
            {
                UIView.CommitAnimations();
            }
        }

        /// <summary>
        /// if button is floating apply shadow
        /// </summary>
        void SetShadowAccordingToState()
        {
            // Only Vfab buttons in Enabled or Highlight get a shadow; in other cases existing
            // shadow settings are left as they are.
            if (_buttonStyle == ButtonStyle.Vfab && (_buttonState == ButtonState.Enabled || _buttonState == ButtonState.Highlight))
            {
                Layer.ShadowColor = CurrentColorScheme.ShadowColor.ToNativeColor().CGColor;
                Layer.ShadowOffset = new CGSize(0, 2);
                Layer.ShadowOpacity = 1;
                Layer.ShadowRadius = 8;
                Layer.MasksToBounds = false;
            }
        }

        void SetBorderColorAccordingToState()
        {
            Layer.BorderColor = CurrentColorScheme.BorderColor.ToNativeColor().CGColor;
        }

        void SetBackgroundColorAccordingToState()
        {
            BackgroundColor = CurrentColorScheme.BackgroundColor.ToNativeColor();
        }

        void SetImageColorAccordingToState() { }

        void SetTitleColors()
        {
            // The same color is used for normal, highlighted and focused titles; the disabled
            // title color is not set here.
            SetTitleColor(CurrentColorScheme.TextIconColor.ToNativeColor(), UIControlState.Normal);
            SetTitleColor(CurrentColorScheme.TextIconColor.ToNativeColor(), UIControlState.Highlighted);
            SetTitleColor(CurrentColorScheme.TextIconColor.ToNativeColor(), UIControlState.Focused);
        }

        void UpdateButtonState()
        {
            // Maps the state to UIKit's Selected flag: Enabled clears it, the three active states
            // set it, and Disabled leaves it as it was.
            switch (_buttonState)
            {
                case ButtonState.Enabled:
                    Selected = false;
                    break;
                case ButtonState.Active:
                case ButtonState.Highlight:
                case ButtonState.HighlightToActive:
                    Selected = true;
                    break;
                case ButtonState.Disabled:
                    break;
            }
        }

        void SetButtonHeightIfNeeded(nfloat height)
        {
            // The constraint is created only once. Turning off autoresizing-mask translation stops
            // frame-based constraints from conflicting with the explicit height. Later calls only
            // update Constant.
            if (_heightConstraint == null)
            {
                TranslatesAutoresizingMaskIntoConstraints = false;

                _heightConstraint = NSLayoutConstraint.Create(this,
                                                              NSLayoutAttribute.Height,
                                                              NSLayoutRelation.Equal,
                                                              null,
                                                              NSLayoutAttribute.NoAttribute,
                                                              1,
                                                              height);

                AddConstraint(_heightConstraint);
            }

            _heightConstraint.Constant = height;
        }
        #endregion
    }
}
