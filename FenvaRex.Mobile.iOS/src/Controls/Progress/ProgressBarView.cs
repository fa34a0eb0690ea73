/*
 * Linear progress bar whose colours come from a scheme chosen by style and state. Setting
 * ProgressBarStyle re-reads the scheme colours, while setting State or Percentage, and every
 * layout pass, goes through SetState to redraw the bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.PercentageProgressBar;
using CoreAnimation;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls.Progress
{
    [Register("ProgressBarView")]
    [DesignTimeVisible(true)]
    public partial class ProgressBarView : UILibrary.CiViewBase
    {
        #region Fields
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(Constants.ControlNames.PercentageProgressBar);
        /// <summary>
        /// _state and _progressBarStyle select CurrentScheme, and _percentage holds the last value
        /// given to Percentage.
        /// </summary>
        private int _state;
        private ProgressBarStyle _progressBarStyle;
        private int _percentage;
        private CAShapeLayer _foregroundLayer;
        /// <summary>
        /// Colour strings cached by SetColors from the current scheme.
        /// </summary>
        private string _backgroundColor;
        private string _foregroundColor;
        private CAShapeLayer _backgroundLayer;
        #endregion

        #region Life Cycle
        public ProgressBarView(RectangleF bounds) : base(bounds)
        {
            Initialize();

        }

        public ProgressBarView(IntPtr handle) : base(handle)
        {
            Initialize();
        }
        #endregion

        #region Properties
        public ProgressBarStyle ProgressBarStyle
        {
            set
            {
                _progressBarStyle = value;
                ApplyStyle();
            }
        }

        /// <summary>
        /// Unlike ProgressBarStyle, this setter does not call ApplyStyle, so the cached colours
        /// stay as they were after the last style change.
        /// </summary>
        public int State
        {
            set
            {
                _state = value;
                SetState();
            }
        }

        public int Percentage
        {
            set
            {
                _percentage = value;
                SetState();
            }
        }

        /// <summary>
        /// Recomputed on every read, so it follows the latest style and state.
        /// </summary>
        private ProgressBarScheme CurrentScheme => Style.ByState(_progressBarStyle, _state);
        #endregion

        #region Methods
        public override void SetColors()
        {
            BackgroundColor = CurrentScheme.BackgroundColor.ToGlobalColor();
            _foregroundColor = CurrentScheme.ForegroundColor;
            _backgroundColor = CurrentScheme.BackgroundColor;
        }

        public override void ApplyStyle(bool animate = false)
        {
            SetColors();
        }

        /// <summary>
        /// Existing layers are removed and rebuilt through SetState on every layout pass, so the
        /// bar tracks size changes.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            RemoveExistingLayers();
            SetDimensions();
            SetState();
        }

        /// <summary>
        /// Bind runs before ApplyStyle. Nothing is drawn until layout or a setter reaches SetState.
        /// </summary>
        private void Initialize()
        {
            Bind();
            ApplyStyle();
        }

        private void SetDimensions()
        {
            // The bar's height is fixed at 12 points, whatever the frame or scheme.
            HeightConstraint.Constant = 12;
        }
        #endregion

        #region Designer References
        [Foundation.Outlet]
        private NSLayoutConstraint HeightConstraint { get; set; }

        private void ReleaseDesignerOutlets()
        {
            HeightConstraint = null;
        }
        #endregion
    }
}
