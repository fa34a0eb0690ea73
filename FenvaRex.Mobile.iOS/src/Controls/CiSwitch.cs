/*
 * Custom toggle built from the CiSwitch nib: a rounded track plus a thumb whose position is set by
 * OffConstraint's constant. Its colours come from a scheme resolved by style, enabled flag and
 * state. On or off reaches the control in two ways: the IsOn setter, which only updates visuals,
 * and a tap, which flips the state and then executes OnChangedCommand with the new value. Every
 * state change goes through the State setter, which syncs _isOn and runs an animated ApplyStyle;
 * Enabled adds or removes the tap recognizer. Sizes are fixed in SetDimensions when the view moves
 * to a window, and corner radii are recomputed on each layout.
 */
using System;
using System.ComponentModel;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Primitives.Components.Alias;
using FenvaRex.Mobile.Core.Schemes.Contracts.Components.Markers;
using FenvaRex.Mobile.Core.Schemes.Selectors.Switches;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using MvvmCross.Commands;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

#nullable enable
namespace FenvaRex.Mobile.iOS.Controls
{
    [DesignTimeVisible(true)]
    [Register(nameof(CiSwitch))]
    public class CiSwitch : CiViewBase
    {
        /// <summary>
        /// Half the height as corner radius gives fully rounded ends, e.g. 12 for a 24-point track.
        /// </summary>
        private const float CornerRadiusMultiplier = 0.5f;
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(nameof(CiSwitch));

        /// <summary>
        /// Bool mirror of _state; UpdateSwitchState and the setters keep the two in step.
        /// </summary>
        private bool _isOn;
        /// <summary>
        /// Raised only while LayoutSubviews runs; OnClick ignores taps while it is set.
        /// </summary>
        private bool _isAnimating;
        private bool _enabled;

        private SwitchStyle _switchStyle;

        private IMvxCommand<bool>? _onValueChangedCommand;

        /// <summary>
        /// Exists only while the switch is enabled; null when disabled.
        /// </summary>
        private UITapGestureRecognizer? _tapGestureRecognizer;

        private SwitchState _state;
        [Outlet]
        private UIView Container { get; set; } = default!;
        [Outlet]
        private NSLayoutConstraint OffConstraint { get; set; } = default!;
        [Outlet]
        private NSLayoutConstraint SwitchBackgroundHeightConstraint { get; set; } = default!;
        [Outlet]
        private UIView SwitchBackgroundView { get; set; } = default!;
        [Outlet]
        private NSLayoutConstraint SwitchBackgroundWidthConstraint { get; set; } = default!;
        [Outlet]
        private NSLayoutConstraint ThumbHeightConstraint { get; set; } = default!;
        [Outlet]
        private UIView ThumbView { get; set; } = default!;
        [Outlet]
        private NSLayoutConstraint ThumbWidthConstraint { get; set; } = default!;

        /// <summary>
        /// Code-created instances load the nib here; the handle constructor does not.
        /// </summary>
        public CiSwitch(System.Drawing.RectangleF bounds) : base(bounds)
        {
            Initialize();
        }
        
        public CiSwitch(IntPtr handle) : base(handle)
        {
        }

        public SwitchStyle SwitchStyle
        {
            set
            {
                _switchStyle = value;
                // A style change re-resolves colours and re-places the thumb without animation.
                ApplyStyle();
            }
        }

        public IMvxCommand<bool> OnChangedCommand
        {
            // Null is rejected; until a command is set, taps change state without executing
            // anything.
            set => _onValueChangedCommand = value ?? throw new ArgumentNullException(nameof(value));
        }

        public bool IsOn
        {
            set
            {
                var state = value
                    ? SwitchState.IsOn
                    : SwitchState.IsOff;

                // Setting the value the switch already shows is a no-op, so no animation restarts.
                if (state == _state)
                {
                    return;
                }
                
                _isOn = value;
                State = value
                    ? SwitchState.IsOn
                    : SwitchState.IsOff;
            }
        }

        public bool Enabled
        {
            set
            {
                // Only a real change adds or removes the recognizer, so repeated sets cannot stack
                // several recognizers.
                if (value != _enabled)
                {
                    _enabled = value;
                    if (value)
                    {
                        _tapGestureRecognizer = new UITapGestureRecognizer(OnClick);
                        AddGestureRecognizer(_tapGestureRecognizer);
                    }
                    else
                    {
                        // The recognizer is removed from the view before it is disposed and
                        // dropped.
                        RemoveGestureRecognizer(_tapGestureRecognizer);
                        _tapGestureRecognizer?.Dispose();
                        _tapGestureRecognizer = null;
                    }
                    // Re-resolves colours for the new enabled flag, without animation.
                    ApplyStyle();
                }
                _enabled = value;
            }
        }
        
        /// <summary>
        /// Maps the style to its scheme; any style other than Standard or Reversed throws.
        /// </summary>
        private Core.Schemes.Selectors.Switches.SwitchScheme CurrentScheme => _switchStyle switch
        {
            SwitchStyle.Standard => Core.Schemes.Selectors.Switches.SwitchScheme.Standard,
            SwitchStyle.Reversed => Core.Schemes.Selectors.Switches.SwitchScheme.Reversed,
            _ => throw new NotSupportedException($"Auto Wrapping Type: [{_switchStyle}] is not supported")
        };

        /// <summary>
        /// Resolved afresh on each read, so it follows the current enabled flag, style and state.
        /// </summary>
        private SwitchColorScheme CurrentColorScheme =>
            CurrentScheme.ResolveSwitchColorScheme(_enabled, _switchStyle, _state);

        private SwitchState State
        {
            set
            {
                _state = value;
                // _isOn is synced before ApplyStyle reads it for the thumb position.
                UpdateSwitchState();
                ApplyStyle(true);
            }
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            _isAnimating = true;
            
            // Recomputed here because bounds are only final after layout; the values set in
            // XibLoad use the nib's sizes.
            SwitchBackgroundView.Layer.CornerRadius = SwitchBackgroundView.Bounds.Height * CornerRadiusMultiplier;
            ThumbView.Layer.CornerRadius = ThumbView.Bounds.Height * CornerRadiusMultiplier;
            
            _isAnimating = false;
        }

        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);
            // Reapplies the fixed sizes each time the view moves into or out of a window.
            SetDimensions();
        }

        public override void SetColors()
        {
            // The control's own background, the track and the thumb each take a different part of
            // the scheme.
            BackgroundColor = CurrentColorScheme.WithMarkerFalse().BrushKey.ToCommonBlue().ToUIColor();
            SwitchBackgroundView.BackgroundColor = CurrentColorScheme.LeftMarker.As<BackgroundSchemeMarker>().BrushKey.ToCommonBlue().ToUIColor();
            ThumbView.BackgroundColor = CurrentColorScheme.RightMarker.As<BackgroundSchemeMarker>().BrushKey.ToCommonBlue().ToUIColor();
        }

        public override void ApplyStyle(bool animate = false)
        {
            // Colours and state are captured so the completion can tell whether they changed
            // during the 0.4 second animation.
            var colors = CurrentColorScheme;
            var status = _state;

            void ApplyStatus()
            {
                UpdateConstraint(_isOn);
                SetColors();
                LayoutIfNeeded();
            }
            
            if(animate)
            {
                UIView.Animate(0.4, () =>
                {
                    ApplyStatus();
                }, () =>
                {
                    // If another change arrived mid-animation, the style is applied again with
                    // animation, so the final look matches the latest state.
                    if (colors != CurrentColorScheme || status != _state)
                        ApplyStyle(animate);
                });
            }
            else
            {
                ApplyStatus();
            }
        }

        private void UpdateSwitchState()
        {
            _isOn = _state == SwitchState.IsOn;
        }

        private void Initialize()
        {
            XibLoad();
        }

        private void XibLoad()
        {
            // Instantiating with this as owner connects the outlets before they are used below.
            var view = UINib.FromName("CiSwitch", NSBundle.MainBundle).Instantiate(this, null)[0] as UIView;
            AddSubview(view);
            view.Frame = Bounds;
            view.AutoresizingMask = UIViewAutoresizing.FlexibleDimensions;

            SwitchBackgroundView.Tag = CiTags.CiSwitchBackground;
            SwitchBackgroundView.Layer.CornerRadius = SwitchBackgroundView.Bounds.Height * CornerRadiusMultiplier;
            ThumbView.Layer.CornerRadius = ThumbView.Bounds.Height * CornerRadiusMultiplier;
            
            // _isOn is still false here, so the switch starts off.
            State = _isOn ? SwitchState.IsOn : SwitchState.IsOff;
            // This pass runs with _enabled still false; setting Enabled next applies the enabled
            // colours.
            ApplyStyle();
            // _enabled starts false, so this call adds the tap recognizer.
            Enabled = true;

        }

        private void OnClick()
        {
            // Taps are ignored while the switch is disabled or during layout.
            if (!_isAnimating && _enabled)
            {
                var value = !_isOn;
                _isOn = value;
                
                // The visuals update first, and then the command receives the new value.
                State = value ? SwitchState.IsOn : SwitchState.IsOff;
                _onValueChangedCommand?.Execute(value);
            }
        }

        private void UpdateConstraint(bool isOn)
        {
            // Lays out first so that Container's width is current before it is read.
            ThumbView.LayoutIfNeeded();
            Container.LayoutIfNeeded();
            
            var totalWidth = Container.Frame.Width;
            var thumbWidth = ThumbWidthConstraint.Constant;
            // The thumb travels half the spare width each way: a 50-wide container and a 30-wide
            // thumb give 10, so the constant is 10 when on and -10 when off.
            var offSet = (totalWidth - thumbWidth) / 2;
            
            OffConstraint.Constant = isOn ? offSet : -offSet;
        }

        private void SetDimensions()
        {
            // The thumb is 30 by 30 and the track 50 by 24.
            ThumbWidthConstraint.Constant = 30;
            ThumbHeightConstraint.Constant = 30;
            SwitchBackgroundWidthConstraint.Constant = 50;
            SwitchBackgroundHeightConstraint.Constant = 24;
        }

        private void ReleaseDesignerOutlets()
        {
            Container?.Dispose();
            // null! clears the non-nullable outlets without a nullable warning.
            Container = null!;
            OffConstraint?.Dispose();
            OffConstraint = null!;
            SwitchBackgroundHeightConstraint?.Dispose();
            SwitchBackgroundHeightConstraint = null!;
            SwitchBackgroundView?.Dispose();
            SwitchBackgroundView = null!;
            SwitchBackgroundWidthConstraint?.Dispose();
            SwitchBackgroundWidthConstraint = null!;
            ThumbHeightConstraint?.Dispose();
            ThumbHeightConstraint = null!;
            ThumbView?.Dispose();
            ThumbView = null!;
            ThumbWidthConstraint?.Dispose();
            ThumbWidthConstraint = null!;
        }
    }
}
