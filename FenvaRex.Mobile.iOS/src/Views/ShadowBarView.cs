/*
 * Draws a centred bar with a soft glow. The bar is added first, so it sits at Subviews[0], and the
 * glow view is added second, at Subviews[1]. BarColor, ShadowColor and LayoutSubviews all rely on
 * this order, so adding subviews in between would redirect them.
 */
using UIKit;
using CoreGraphics;

namespace FenvaRex.Mobile.iOS.Views
{
    public class ShadowBarView : UIView
    {
        readonly UIView _viewShadow;

        public ShadowBarView(
            CGRect rect,
            float barWidth, float barHeight,
            int shadowRadius)
            : base(rect)
        {
            _barWidth = barWidth;
            _barHeight = barHeight;

            var viewBar = new UIView { BackgroundColor = UIColor.Red };
            viewBar.Layer.ShadowRadius = shadowRadius;
            viewBar.Layer.ShadowOpacity = 0.5f;
            viewBar.Layer.ShadowOffset = new CGSize(0, 0);
            // ZPosition 1 draws the bar above the glow view, even though the glow view was added
            // after it.
            viewBar.Layer.ZPosition = 1;

            AddSubview(viewBar);

            _viewShadow = new UIView();
            _viewShadow.Layer.ShadowRadius = shadowRadius;
            _viewShadow.Layer.ShadowOpacity = 0.5f;
            _viewShadow.Layer.ShadowOffset = new CGSize(0, 0);

            AddSubview(_viewShadow);
        }

        public UIColor ShadowColor
        {
            set
            {
                _viewShadow.BackgroundColor = value;
                _viewShadow.Layer.ShadowColor = value.CGColor;
                ;
            }
        }

        public UIColor BarColor
        {
            set
            {
                Subviews[0].BackgroundColor = value;
                Subviews[0].Layer.ShadowColor = value.CGColor;
                ;
            }
        }

        float _barWidth { get; }

        float _barHeight { get; }

        public override void LayoutSubviews()
        {
            var barX = (Bounds.Width - _barWidth) / 2;
            var barY = 0;
            var barRect = new CGRect(barX, barY, _barWidth, _barHeight);
            // The glow view is one point larger than the bar on each side. For example, a 40 by 4
            // bar gives a 42 by 6 glow view.
            var shadowRect = new CGRect(barX - 1, barY - 1, _barWidth + 2, _barHeight + 2);

            Subviews[1].Bounds = shadowRect;
            // Both views are centred on the middle of this view's bounds, so the Center
            // assignments set their final position. With a 100-wide view and a 40-wide bar, the
            // bar spans x from 30 to 70.
            Subviews[1].Center = new CGPoint(Bounds.GetMidX(), Bounds.GetMidY());

            Subviews[0].Bounds = barRect;
            Subviews[0].Center = new CGPoint(Bounds.GetMidX(), Bounds.GetMidY());
        }
    }
}
