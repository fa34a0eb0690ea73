/*
 * Collects shared view constants: a corner mask, shadow offsets, radii and opacity for specific
 * containers, and common alpha levels.
 */
using CoreAnimation;

namespace FenvaRex.Mobile.iOS.Constants
{
    public static class UIViewsConstants
    {
        /// <summary>
        /// Combining all four corner flags means a corner radius applied with this mask rounds
        /// every corner of the layer, not just a subset.
        /// </summary>
        public const CACornerMask DefaultCornerMask = CACornerMask.MinXMinYCorner
                                                      | CACornerMask.MaxXMinYCorner
                                                      | CACornerMask.MinXMaxYCorner
                                                      | CACornerMask.MaxXMaxYCorner;

        public const int ChartContainerShadowX = 0;
        public const int ChartContainerShadowY = -15;
        public const int ChartContainerShadowRadius = 10;
        public const int ApplyForAccountContainerShadowRadius = 4;
        public const int SmartSignalsDisclaimerShadowX = 0;
        public const int SmartSignalsDisclaimerShadowY = 0;
        public const int SmartSignalsDisclaimerShadowRadius = 5;
        public const float SmartSignalsDisclaimerShadowOpacity = 0.5f;
        /// <summary>
        /// Alpha runs from 0 for fully transparent to 1 for fully opaque, and AlphaForShadow sits
        /// near the transparent end at 0.1.
        /// </summary>
        public const float AlphaForTransparent = 0f;
        public const float AlphaForOpaque = 1f;
        public const float AlphaForShadow = 0.1f;
    }
}
