/*
 * Draws a circular progress ring: a full background circle plus a foreground arc that sweeps
 * clockwise from the top in proportion to the percentage, with a label showing the percentage
 * text. Style and state pick a scheme through Style.ByState, which supplies colours, line widths,
 * label style and text formatting. Setting the style re-reads colours and label style; setting the
 * state does that and then rebuilds the layers; setting the percentage only rebuilds the layers
 * and text. LayoutSubviews also rebuilds both rings from the current bounds on every layout pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.PercentageProgressCircle;
using FenvaRex.Mobile.iOS.UILibrary;
using CoreAnimation;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls.Progress
{
    [Register("PercentageProgressCircleView")]
    [DesignTimeVisible(true)]
    public partial class PercentageProgressCircleView : CiViewBase
    {
        #region Fields
        /// <summary>
        /// Angles are in degrees: -90 is the top of the circle and 270 is one full turn (360°)
        /// further on, so a sweep from StartAngle to FullCircleEndAngle is a complete ring.
        /// </summary>
        private const int StartAngle = -90;
        private const int FullCircleEndAngle = 270;
        private const float HalfMultiplier = 0.5f;
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(Constants.ControlNames.PercentageProgressCircle);
        /// <summary>
        /// _state and _percentageProgressCircleStyle together choose CurrentScheme, and _percentage
        /// drives both the arc length and the label text.
        /// </summary>
        private int _state;
        private PercentageProgressCircleStyle _percentageProgressCircleStyle;
        private int _percentage;
        private CAShapeLayer _foregroundLayer;
        private CAShapeLayer _backgroundLayer;
        /// <summary>
        /// Scheme colour strings cached by SetColors and turned into CGColors only when the ring
        /// layers are built.
        /// </summary>
        private string _backgroundColor;
        private string _foregroundColor;
        #endregion

        #region Life Cycle
        public PercentageProgressCircleView(RectangleF bounds) : base(bounds)
        {
            Initialize();
        }

        public PercentageProgressCircleView(IntPtr handle) : base(handle)
        {
            Initialize();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Only colours and label style are refreshed here, so ring layers already on screen keep
        /// their old stroke colours until the next SetState or layout pass rebuilds them.
        /// </summary>
        public PercentageProgressCircleStyle PercentageProgressCircleStyle
        {
            set
            {
                _percentageProgressCircleStyle = value;
                ApplyStyle();
            }
        }

        /// <summary>
        /// ApplyStyle runs before SetState because the layers read the colour fields that SetColors
        /// refreshes; in the other order the rings would be drawn in the previous state's colours.
        /// </summary>
        public int State
        {
            set
            {
                _state = value;
                ApplyStyle();
                SetState();
            }
        }

        /// <summary>
        /// The value is used as given, with no clamping, and the arc and text are rebuilt at once.
        /// </summary>
        public int Percentage
        {
            set
            {
                _percentage = value;
                SetState();
            }
        }

        /// <summary>
        /// Recomputed on every read from the current style and state, so it reflects the latest
        /// setter values.
        /// </summary>
        private PercentageProgressCircleScheme CurrentScheme => Style.ByState(_percentageProgressCircleStyle, _state);
        #endregion

        #region Methods
        public override void SetColors()
        {
            BackgroundColor = CurrentScheme.BackgroundColor.ToGlobalColor();
            PercentageLabel.TextColor = CurrentScheme.PercentageLabel.Font.Colour.ToGlobalColor();
            _foregroundColor = CurrentScheme.ForegroundColor;
            _backgroundColor = CurrentScheme.BackgroundColor;
        }

        /// <summary>
        /// The animate flag is not used here.
        /// </summary>
        public override void ApplyStyle(bool animate = false)
        {
            SetColors();
            PercentageLabel.SetStyle(CurrentScheme.PercentageLabel);
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // Both rings are recreated on every layout pass from the current Bounds and Frame, so
            // a size change redraws them at the new radius.
            RemoveExistingLayers();
            SetDimensions();
            // The background ring is added before the foreground, so where they overlap the arc is
            // drawn on top.
            InsertBackgroundLayer();
            InsertForegroundLayer();
        }

        private void SetDimensions()
        {
            // Both constraints take the smaller frame side to keep the view square, e.g. a 120×80
            // frame gives 80 for each.
            HeightConstraint.Constant = (nfloat)Math.Min(Frame.Height, Frame.Width);
            WidthConstraint.Constant = (nfloat)Math.Min(Frame.Height, Frame.Width);
        }

        /// <summary>
        /// The radius is half the frame height minus half the line width, so the stroke's outer
        /// edge meets the frame edge: height 100 with width 8 gives radius 46, the stroke spanning
        /// 42 to 50 from the centre. Angles are converted to radians and drawn clockwise.
        /// </summary>
        private void InsertForegroundLayer()
        {
            // Maps 0–100 onto a 360° sweep: 25 gives -90 + 360 × 0.25 = 0, 50 gives 90, 100 gives
            // 270 (a full circle) and 0 gives -90, an arc of zero length. The float cast avoids
            // integer truncation, so 33 gives 28.8 rather than 28.
            float endAngle = StartAngle + ((FullCircleEndAngle - StartAngle) * (float)_percentage / 100);
            // Centred on Bounds, so the arc is drawn in the view's own coordinates.
            UIBezierPath path = UIBezierPath.FromArc(Bounds.Centre(),
                                                     Frame.Height * HalfMultiplier - (float)CurrentScheme.ForegroundLineWidth / 2,
                                                     UIConverter.ToNfloat(StartAngle * Constants.Constants.DegreesToRadians),
                                                     UIConverter.ToNfloat(endAngle * Constants.Constants.DegreesToRadians),
                                                     true);
            // The fill is clear so only the stroke shows, and the stroke colour comes from the
            // cached _foregroundColor rather than a fresh scheme read.
            _foregroundLayer = new CAShapeLayer
            {
                Path = path.CGPath,
                FillColor = UIColor.Clear.CGColor,
                StrokeColor = _foregroundColor.ToGlobalColor().CGColor,
                LineWidth = UIConverter.ToNfloat(CurrentScheme.ForegroundLineWidth)
            };
            Layer.AddSublayer(_foregroundLayer);
        }

        /// <summary>
        /// Uses the same geometry as the foreground arc but always a full turn with the background
        /// line width, so rings of different widths still share an outer edge at half the frame
        /// height.
        /// </summary>
        private void InsertBackgroundLayer()
        {
            UIBezierPath path = UIBezierPath.FromArc(Bounds.Centre(),
                                                     Frame.Height * HalfMultiplier - (float)CurrentScheme.BackgroundLineWidth / 2,
                                                     UIConverter.ToNfloat(StartAngle * Constants.Constants.DegreesToRadians),
                                                     UIConverter.ToNfloat(FullCircleEndAngle * Constants.Constants.DegreesToRadians),
                                                     true);
            _backgroundLayer = new CAShapeLayer
            {
                Path = path.CGPath,
                FillColor = UIColor.Clear.CGColor,
                StrokeColor = _backgroundColor.ToGlobalColor().CGColor,
                LineWidth = UIConverter.ToNfloat(CurrentScheme.BackgroundLineWidth)
            };
            Layer.AddSublayer(_backgroundLayer);
        }

        private void SetText()
        {
            // Turning the number into text is left to the scheme's PercentageContent.
            PercentageLabel.Text = CurrentScheme.PercentageContent.Text(_percentage);
        }

        /// <summary>
        /// Bind runs before ApplyStyle. No ring layers are built here; that waits for a setter or a
        /// layout pass.
        /// </summary>
        private void Initialize()
        {
            Bind();
            ApplyStyle();
        }

        /// <summary>
        /// This is the shared rebuild path: dimensions and text first, then the rings in
        /// back-to-front order.
        /// </summary>
        private void SetState()
        {
            RemoveExistingLayers();
            SetDimensions();
            SetText();
            InsertBackgroundLayer();
            InsertForegroundLayer();
        }
        #endregion

        #region Designer References
        [Foundation.Outlet]
        private NSLayoutConstraint HeightConstraint { get; set; }

        [Foundation.Outlet]
        private CiLabel PercentageLabel { get; set; }

        [Foundation.Outlet]
        private NSLayoutConstraint WidthConstraint { get; set; }

        /// <summary>
        /// Sets each of the three outlets to null so the view no longer holds the nib's objects.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            HeightConstraint = null;
            PercentageLabel = null;
            WidthConstraint = null;
        }
        #endregion
    }
}
