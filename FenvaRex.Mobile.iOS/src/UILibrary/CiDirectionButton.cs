using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.Colors;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Schemes.Buttons;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.iOS.Extensions;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using MvvmCross;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    /// <summary>
    /// A versatile button component with reactive color scheme customization.
    /// </summary>
    [Register("CiDirectionButton"), DesignTimeVisible(true)]
    public class CiDirectionButton : UIButton, IComponent, INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Backing field to hold the disabled state.
        /// </summary>
        bool _disabled;

        /// <summary>
        /// Backing field to hold the current corner radius.
        /// </summary>
        int _currentCornerRadius;

        /// <summary>
        /// Backing field to hold the corner layer.
        /// </summary>
        CAShapeLayer _cornerLayer;

        private int _borderWidth;
        private bool _isSelected;
        private RoundedBorderApplyFor _roundedBorder;
        private Dictionary<DirectionSelectionButtonState, ButtonColorScheme> _colorSchemes;

        /// <summary>
        /// Event raised when a property has been changed.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the button's highlighted state.
        /// This is the standard setter provided by UIKit's UIButton, modified to reflect changes in the button's appearance.
        /// </summary>
        /// <value><c>true</c> if highlighted; otherwise, <c>false</c>.</value>
        public override bool Highlighted
        {
            set
            {
                // UIKit calls this setter during touch tracking; the base call must come first so
                // CurrentState reads the new value.
                base.Highlighted = value;

                // Animated because highlight changes follow touches and would otherwise jump
                // between colours.
                UpdateButtonAppearance(true);
            }
        }

        /// <summary>
        /// Gets or sets the disabled state.
        /// </summary>
        /// <value><c>true</c> if disabled; otherwise, <c>false</c>.</value>
        public bool Disabled
        {
            set
            {
                _disabled = value;
                // Keeps UIKit touch handling in step with the custom disabled state.
                this.Enabled = !value;

                UpdateButtonAppearance();
            }
        }

        /// <summary>
        /// Gets or sets the current corner radius.
        /// </summary>
        /// <value>The current corner radius.</value>
        public int CurrentCornerRadius
        {
            set
            {
                _currentCornerRadius = value;
                // Before the first layout with rounded corners no mask layer exists, so only the
                // value is stored; LayoutSubviews applies it later.
                if (_cornerLayer != null)
                    _cornerLayer.Path = UIBezierPath.FromRoundedRect(Bounds, (UIRectCorner)_roundedBorder, new CGSize(_currentCornerRadius, _currentCornerRadius)).CGPath;
            }
        }

        /// <summary>
        /// Gets or sets the rounded border to apply for.
        /// </summary>
        /// <value>The rounded border.</value>
        public RoundedBorderApplyFor RoundedBorder
        {
            set
            {
                _roundedBorder = value;

                // The mask is rebuilt in LayoutSubviews, so only a layout pass is requested.
                SetNeedsLayout();
            }
        }

        public bool IsSelected
        {
            set
            {
                _isSelected = value;

                UpdateButtonAppearance();
            }
        }

        public Dictionary<DirectionSelectionButtonState, ButtonColorScheme> ColorSchemes
        {
            set
            {
                _colorSchemes = value;

                // Only a redraw is requested; the colours change on the next
                // UpdateButtonAppearance call.
                SetNeedsDisplay();
            }
        }

        public int BorderWidth
        {
            set
            {
                _borderWidth = value;

                SetNeedsDisplay();
            }
        }

        public IThemeRepository ThemeRepository => Mvx.Resolve<IThemeRepository>();

        /// <summary>
        /// When _isSelected is true the state is always Normal; otherwise Disabled wins over
        /// Selected, which wins over Highlighted.
        /// </summary>
        DirectionSelectionButtonState CurrentState =>
            _isSelected switch
            {
                false when _disabled => DirectionSelectionButtonState.Disabled,
                false when Selected => DirectionSelectionButtonState.Selected,
                false when Highlighted => DirectionSelectionButtonState.Highlighted,
                _ => DirectionSelectionButtonState.Normal
            };

        #endregion

        public CiDirectionButton(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Layouts the subviews.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            // Creating the custom button corner style
            var corners = (UIRectCorner)_roundedBorder;
            // The mask is built from the whole Bounds with one radius, rounding only the chosen
            // corners.
            if (corners != UIRectCorner.None)
            {
                var currentPath = UIBezierPath.FromRoundedRect(Bounds, corners, new CGSize(_currentCornerRadius, _currentCornerRadius)).CGPath;
                var cornerLayer = new CAShapeLayer()
                {
                    Path = currentPath
                };

                // A new mask is made on every layout so it follows the current Bounds.
                Layer.Mask = cornerLayer;
                _cornerLayer = cornerLayer;
            }
            else
            {
                Layer.Mask = null;
            }
        }

        public void UpdateButtonAppearance(bool animated = false)
        {
            // Throws if ColorSchemes was never set; a state with no scheme leaves the appearance
            // as it was.
            if (!_colorSchemes.TryGetValue(CurrentState, out var colorScheme)) return;

            // A disabled button draws half the border width with integer division, so a width of 3
            // becomes 1.
            var borderWidth = _disabled ? _borderWidth / 2 : _borderWidth;

            // A null scheme falls back to a clear border and clear text.
            var borderKey = colorScheme?.BorderColor.Dark ?? ThemeColorKeys.Clear;
            var textColorKey = colorScheme?.Text.ForeColor.Dark ?? ThemeColorKeys.Clear;

            void Update()
            {
                RedrawBorder(borderKey, borderWidth);
                UpdateBackgroundColor();
                // Clears any background image so the background colour set above is visible.
                SetBackgroundImage(null, UIControlState.Normal);
                SetTitleColor(ThemeRepository.GetColor(textColorKey), UIControlState.Normal);
            }

            if (animated)
            {
                // The colour changes run inside a 0.4 second transition.
                this.AnimateColorTransition(0.4, Update, ArrowButtonStateKey.KeyForAnimation);
            }
            else
            {
                Update();
            }
        }

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        protected virtual new void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Updates the background color.
        /// </summary>
        void UpdateBackgroundColor()
        {
            // A null scheme gives a white background.
            if (!_colorSchemes.TryGetValue(CurrentState, out var colorScheme)) return;

            var color = colorScheme?.BackgroundColor ?? new ThemeColors(ThemeColorKeys.White);
            BackgroundColor = ThemeRepository.GetColor(color.Dark);
        }

        /// <summary>
        /// Redraws the button border.
        /// </summary>
        void RedrawBorder(string borderColorKey, int borderWidth)
        {
            if (!_colorSchemes.TryGetValue(CurrentState, out var colorScheme)) return;

            // A null key falls back to red.
            Layer.BorderColor = ThemeRepository.GetColor(borderColorKey ?? ThemeColorKeys.Red).CGColor;
            Layer.BorderWidth = borderWidth;
        }

        #region 'IComponent' implementation
        ISite _site;

        /// <summary>
        /// Gets or sets the 'ISite' object for the control.
        /// </summary>
        /// <value>The site.</value>
        public ISite Site
        {
            get { return _site; }
            set { _site = value; }
        }

        public event EventHandler Disposed;

        #endregion
    }
}
