/*
 * Paints a horizontal gradient that runs from the edge colour to the centre colour and back to the
 * edge colour, behind the view's content. The colour setters only store the new value and request
 * a layout pass. LayoutSubviews creates the gradient layer once and then keeps its frame and
 * colours up to date.
 */
using CoreAnimation;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views
{
    public class GradientView : UIView
    {
        CAGradientLayer _gradientLayer;

        UIColor _centerColor;
        UIColor _edgeColor;

        public GradientView(CGRect rect) : base(rect)
        {
        }

        public UIColor CenterColor
        {
            set
            {
                _centerColor = value;
                // Colours are applied to the layer on the next layout pass.
                SetNeedsLayout();
            }
        }

        public UIColor EdgeColor
        {
            set
            {
                _edgeColor = value;
                SetNeedsLayout();
            }
        }

        public override void LayoutSubviews()
        {
            // The first layout pass builds the layer and inserts it at index 0, beneath the other
            // sublayers. Both colours must be set by then, because their CGColor is read here.
            if (null == _gradientLayer)
            {
                // Colour stops sit at 0, 0.5 and 1 and run from left to right across the vertical
                // middle of the view.
                _gradientLayer = new CAGradientLayer
                {
                    Frame = Bounds,
                    Colors = new[] {_edgeColor.CGColor, _centerColor.CGColor, _edgeColor.CGColor},
                    Locations = new NSNumber[] {0, 0.5, 1},
                    StartPoint = new CGPoint(0.0f, 0.5f),
                    EndPoint = new CGPoint(1.0f, 0.5f)
                };

                Layer.InsertSublayer(_gradientLayer, 0);
            }
            else
            {
                // Later layouts resize the layer so it keeps tracking Bounds, and refresh its colours.
                _gradientLayer.Frame = Bounds;
                _gradientLayer.Colors = new[] {_edgeColor.CGColor, _centerColor.CGColor, _edgeColor.CGColor};
            }
        }
    }
}
