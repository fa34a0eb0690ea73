/*
 * Draws a tappable checkbox-style selector whose icon, corner radius, icon and touch sizes and
 * background color come from scheme tokens looked up by style, state and theme. Each constructor
 * loads a nib layout whose Container outlet setter runs Initialize, which applies the token style,
 * resets the state to Normal and reapplies the stored checked flag. A tap toggles the checked flag
 * unless the selector is disabled, or is a checked selector using the Xs scheme. Each change goes
 * through the State setter, which swaps the icon and animates the background. The checked flag is
 * kept apart from the state so that Enabled can restore Checked after Disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using FenvaRex.Mobile.Core.Common.Extensions;
using FenvaRex.Mobile.Core.Constants.UILibrary;
using FenvaRex.Mobile.Core.Constants.UILibrary.Styles;
using FenvaRex.Mobile.Core.Enums.UILibrary.Icons;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.Selectors;
using FenvaRex.Mobile.Core.Schemes.Selectors.Selector;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [DesignTimeVisible(true), Register("CiSelector")]
    public class CiSelector : CiViewBase
    {
        /// <summary>
        /// Loaded once per type from the main bundle and shared by every instance; XibLoad
        /// instantiates it with this selector as owner, so its outlets arrive through the outlet
        /// setters below.
        /// </summary>
        public static readonly UINib Nib = UINib.FromName("CiSelector", NSBundle.MainBundle);
        public static readonly NSString Key = new NSString("CiSelector");

        /// <summary>
        /// Kept apart from _state, which can be Disabled while this flag still records whether the
        /// selector was checked.
        /// </summary>
        bool _checked;
        UITapGestureRecognizer _tapGestureRecognizer;
        SelectorStyle _selectorStyle;
        private SelectorState _state;
        UIView _container;
        NSLayoutConstraint _iconHeightConstraint;
        NSLayoutConstraint _iconWidthConstraint;
        UIImageView _imageView;
        NSLayoutConstraint _touchableAreaHeightConstraint;
        NSLayoutConstraint _touchableAreaWidthConstraint;

        /// <summary>
        /// XibLoad runs first because the image view and other outlets stay null until the layout
        /// is instantiated.
        /// </summary>
        public CiSelector(RectangleF bounds) : base(bounds)
        {
            XibLoad();
            // Replaces the icon that Initialize chose for the token style with the small normal
            // unchecked icon; the null-conditional leaves the image null when the Normal entry
            // itself is null.
            _imageView.Image = ImageProvider.ChunkyUncheckedAylienDictionary[IconChunk.Normal]?[Core.Enums.UILibrary.Styles.SizeStyles.Sm];
            _imageView.Frame = Bounds;
        }

        public CiSelector(IntPtr handle) : base(handle)
        {
            XibLoad();
        }

        #region Public Methods
        public SelectorStyle SelectorStyle
        {
            set
            {
                // Dimensions and icon are recomputed here; colors also come from the style's
                // scheme but are not refreshed until SetColors, ApplyStyle or a state change runs.
                _selectorStyle = value;
                SetDimensions();
                SetImageAccordingToState();
            }
        }

        public bool Checked
        {
            set
            {
                _checked = value;
                // Going through State rather than _state is what swaps the icon and animates the
                // background; setting true yields Checked even when the selector was Disabled.
                State = _checked ? SelectorState.Checked : SelectorState.Normal;
            }
        }

        /// <summary>
        /// Assignments are ignored, so interaction cannot be switched off through this property.
        /// </summary>
        public override bool UserInteractionEnabled
        {
            set { }
        }

        /// <summary>
        /// Disabling replaces the Checked state; re-enabling returns to Checked or Normal according
        /// to the checked flag.
        /// </summary>
        public bool Enabled
        {
            set
            {
                State = value ? (_checked ? SelectorState.Checked : SelectorState.Normal) : SelectorState.Disabled;
            }
        }

        /// <summary>
        /// Used to apply the calculated colors to the Selector
        /// </summary>
        public override void SetColors() => UpdateSelectorState();

        /// <summary>
        /// Align the Selector properties with the FenvaRex styling framework
        /// </summary>
        public override void ApplyStyle(bool animate = false)
        {
            // Colors are applied without animation here, unlike state changes, which animate.
            SetColors();
            SetDimensions();
            SetImageAccordingToState();
        }
        #endregion

        #region Gesture Recognizer

        protected override void AttachGestureRecognizers()
        {
            // A tap anywhere on the selector's view is routed to OnClick.
            _tapGestureRecognizer = new UITapGestureRecognizer(OnClick);
            AddGestureRecognizer(_tapGestureRecognizer);
        }

        protected override void DetachGestureRecognizers()
        {
            // The null check covers detaching when no recognizer was ever attached.
            if (_tapGestureRecognizer != null) RemoveGestureRecognizer(_tapGestureRecognizer);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// CurrentColorScheme and CurrentIcon both read through this, so changing the style changes
        /// the scheme, the colors and the icon together.
        /// </summary>
        SelectorScheme CurrentScheme => SelectorTokens.SelectorScheme[_selectorStyle];

        /// <summary>
        /// Colors depend on both the theme and the state.
        /// </summary>
        SelectorColorScheme CurrentColorScheme => CurrentScheme.SchemeForState(ThemeRepository.ThemeIsLight)[_state];

        /// <summary>
        /// The icon reference for the current state, used as a key into the image tables in
        /// SetImageAccordingToState.
        /// </summary>
        string CurrentIcon => CurrentScheme.IconReferenceForState[_state];

        void UpdateSelectorState(bool animate = false)
        {
            // One local function serves both branches, so the animated and immediate paths set
            // exactly the same property.
            void UpdateColors()
            {
                _container.BackgroundColor = CurrentColorScheme.BackgroundColor.ToNativeColor();
            }

            // Only the State setter passes true; SetColors and ApplyStyle update the color
            // immediately.
            if (animate)
            {
                UIView.Animate(0.1, UpdateColors);
                return;
            }

            UpdateColors();
        }

        void SetDimensions()
        {
            switch (_selectorStyle)
            {
                case SelectorStyle.Xs:
                    _container.Layer.CornerRadius = 5;
                    break;
                default:
                    _container.Layer.CornerRadius = MoreMath.Div(16, 2f);
                    break;
            }

            var scheme = CurrentScheme;

            // Icon and touchable area are both square: each axis gets the same scheme size.
            _iconHeightConstraint.Constant = scheme.IconSize;
            _iconWidthConstraint.Constant = scheme.IconSize;
            _touchableAreaHeightConstraint.Constant = scheme.TouchableAreaSize;
            _touchableAreaWidthConstraint.Constant = scheme.TouchableAreaSize;
        }

        void SetImageAccordingToState()
        {
            UIImage image = null;

            // Xs and Md pick from per-size tables keyed directly by the icon reference, while Sm
            // converts the reference to an IconChunk first.
            switch (_selectorStyle)
            {
                case SelectorStyle.Xs:
                case SelectorStyle.Md:

                    switch (_state)
                    {
                        case SelectorState.Normal:
                        case SelectorState.Checked:
                            var currentIcon = CurrentIcon;

                            image = _selectorStyle == SelectorStyle.Xs
                                 ? ImageProvider.ChunkyAylienSelectorNormaliOSXs[currentIcon]
                                 : ImageProvider.ChunkyAylienSelectorNormalMd[currentIcon];

                            break;
                        // Xs and Md share the same disabled image, and the icon reference is not
                        // consulted.
                        case SelectorState.Disabled:
                            image = ImageProvider.ChunkyAylienDisabledSelectedDisabledMd;
                            break;
                    }

                    break;
                case SelectorStyle.Sm:
                    switch (_state)
                    {
                        case SelectorState.Normal:
                        case SelectorState.Checked:
                            // The scheme's icon reference must match an IconChunk name or
                            // Enum.Parse throws.
                            image = ImageProvider.ChunkyUncheckedAylienDictionary[(IconChunk)Enum.Parse(typeof(IconChunk), CurrentIcon)][SizeStyles.Sm];
                            break;
                        case SelectorState.Disabled:
                            image = ImageProvider.ChunkyUncheckedAylienDictionary[IconChunk.Disabled][SizeStyles.Sm];
                            break;
                    }
                    break;
            }

            // A style or state not handled by the switches leaves image null, which clears the
            // image view.
            _imageView.Image = image;
        }

        void Initialize()
        {
            // Assigning through the setter applies dimensions and icon from the token style before
            // the state is reset below.
            SelectorStyle = SelectorTokens.SelectorStyle;

            // Assigned to the field directly, which skips the animated State setter during setup.
            _state = SelectorState.Normal;
            SetImageAccordingToState();
            SetColors();

            // Re-applies the stored checked flag so the visual state matches it after
            // initialization reset the state to Normal.
            Checked = _checked;
        }

        void OnClick()
        {
            // Taps still arrive while disabled, because interaction cannot be turned off, so the
            // disabled state is checked here.
            if (_state == SelectorState.Disabled)
            {
                return;
            }

            // With the Xs scheme a checked selector cannot be unchecked by tapping.
            if (CurrentScheme == SelectorTokens.XsScheme && _checked)
            {
                return;
            }

            // Toggling through Checked sends the change through State; for example, tapping a
            // checked Md selector makes it Normal and animates its background.
            Checked = !_checked;
        }
        #endregion

        #region Xib

        void XibLoad()
        {
            // Instantiating the layout assigns the outlets; the Container setter runs Initialize
            // during this call, so the other outlets used there must already be set by then.
            Nib.Instantiate(this, null);

            AddSubview(View);
            // The loaded view is pinned to all four edges of the container.
            _container.AddConstraints(new[]
            {
                NSLayoutConstraint.Create(View, NSLayoutAttribute.Leading, NSLayoutRelation.Equal, _container, NSLayoutAttribute.Leading, 1, 0),
                NSLayoutConstraint.Create(View, NSLayoutAttribute.Trailing, NSLayoutRelation.Equal, _container, NSLayoutAttribute.Trailing, 1, 0),
                NSLayoutConstraint.Create(View, NSLayoutAttribute.Top, NSLayoutRelation.Equal, _container, NSLayoutAttribute.Top, 1, 0),
                NSLayoutConstraint.Create(View, NSLayoutAttribute.Bottom, NSLayoutRelation.Equal, _container, NSLayoutAttribute.Bottom, 1, 0)
            });

            // Without this, constraints generated from the autoresizing mask would conflict with
            // the four edge constraints just added.
            View.TranslatesAutoresizingMaskIntoConstraints = false;

            _container.ClipsToBounds = false;
            // Matches the default 8-point radius used by SetDimensions for every style except Xs.
            _container.Layer.CornerRadius = 16f / 2.0f;
            _container.Layer.MasksToBounds = true;
        }

        [Outlet]
        UIView Container
        {
            set
            {
                _container = value;

                // required to force initialization when xib is loaded
                Initialize();
            }
        }

        [Outlet]
        NSLayoutConstraint IconHeightConstraint
        {
            set
            {
                _iconHeightConstraint = value;
            }
        }

        [Outlet]
        NSLayoutConstraint IconWidthConstraint
        {
            set
            {
                _iconWidthConstraint = value;
            }
        }

        [Outlet]
        UIImageView ImageView
        {
            set
            {
                _imageView = value;
            }
        }

        [Outlet]
        NSLayoutConstraint TouchableAreaHeightConstraint
        {
            set
            {
                _touchableAreaHeightConstraint = value;
            }
        }

        [Outlet]
        NSLayoutConstraint TouchableAreaWidthConstraint
        {
            set
            {
                _touchableAreaWidthConstraint = value;
            }
        }

        /// <summary>
        /// Disposes each outlet's native object and nulls its field, so any later use finds null
        /// rather than a disposed object.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            _container?.Dispose();
            _container = null;

            _iconHeightConstraint?.Dispose();
            _iconHeightConstraint = null;

            _iconWidthConstraint?.Dispose();
            _iconWidthConstraint = null;

            _imageView?.Dispose();
            _imageView = null;

            _touchableAreaHeightConstraint?.Dispose();
            _touchableAreaHeightConstraint = null;

            _touchableAreaWidthConstraint?.Dispose();
            _touchableAreaWidthConstraint = null;
        }
        #endregion

        /// <summary>
        /// Every state change swaps the icon and animates the background color over 0.1 seconds.
        /// </summary>
        SelectorState State
        {
            set
            {
                _state = value;
                SetImageAccordingToState();
                UpdateSelectorState(true);
            }
        }
    }
}
