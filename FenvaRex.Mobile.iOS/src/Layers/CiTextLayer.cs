/*
 * Draws text in a CATextLayer and can shift it down so one line sits vertically centred in the
 * layer's bounds. Setting Font copies the font's name and point size into the layer. When
 * CenterVertical is on, DrawInContext moves the context before the base class draws.
 */
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.PlatformUtils;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Layers
{
    public partial class CiTextLayer : CATextLayer
    {
        #region Backing Fields

        private UIFont _font;
        private bool _centerVertical = false;

        #endregion

        public UIFont Font
        {
            set
            {
                _font = value;
                // The layer takes the font by name and size separately, so both must be set for
                // the text to match the UIFont.
                SetFont(value.Name);
                FontSize = value.PointSize;
            }
        }

        public bool CenterVertical { set => _centerVertical = value; }

        public override void DrawInContext(CGContext ctx)
        {
            if (_centerVertical)
            {
                CenterVertically(ctx);
            }

            // The translation must already be on the context when the base draws, or the text
            // draws at its usual top position.
            base.DrawInContext(ctx);
        }

        #region Backing Methods

        private void CenterVertically(CGContext ctx)
        {
            var height = SingleLineHeightFromFont();
            var yDiff = (Bounds.Size.Height - height) / 2 - UIConstants.QUARTER;
            ctx.TranslateCTM(0, yDiff);
        }

        #endregion
    }
}
