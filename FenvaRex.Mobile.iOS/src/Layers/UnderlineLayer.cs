/*
 * Layer that draws an underline beneath a parent view as a zero-height frame whose border width
 * gives the line thickness.
 */
namespace FenvaRex.Mobile.iOS.Layers
{
    using System;

    using CoreAnimation;

    using UIKit;

    public class UnderlineLayer : CALayer
    {
        public const int DefaultUnderlineHeight = 1;

        public const int DefaultUnderlineSpacing = 2;
        private double _underlineHeight;
        private double _underlineSpacing;

        public double UnderlineHeight
        {
            set => this._underlineHeight = value;
        }

        public double UnderlineSpacing
        {
            set => this._underlineSpacing = value;
        }

        public void UpdateFrame(UIView parentView)
        {
            var w = parentView.Bounds.Width;
            var h = parentView.Bounds.Height;
            // Thickness is copied only while the border width is not positive, so later
            // UnderlineHeight changes do not reach a border that is already set.
            if (BorderWidth <= 0)
            {
                this.BorderWidth = (nfloat)this._underlineHeight;
            }

            // Sits below the view by the spacing: a 30-point-high view with spacing 2 puts the
            // line at 32.
            var underlineYOffset = (float)(h + this._underlineSpacing);

            Frame = new CoreGraphics.CGRect(0, underlineYOffset, w, 0);
        }
    }
}
