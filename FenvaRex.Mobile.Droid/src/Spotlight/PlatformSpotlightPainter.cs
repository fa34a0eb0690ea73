/*
 * Draws the shape of a spotlight target onto an Android Canvas with the caller's Paint,
 * dispatching on the target's runtime type: circular targets become circles, rectangular ones
 * rounded rectangles, and any other target draws nothing.
 */
using Android.Graphics;
using FenvaRex.Mobile.Core.Spotlight.Targets;
using FenvaRex.Mobile.Core.Spotlight.Targets.Interfaces;

namespace FenvaRex.Mobile.Droid.Spotlight
{
    public static class PlatformSpotlightPainter
    {
        public static void AddShape(Canvas canvas, Paint paint, ISpotlightTarget spotlightTarget)
        {
            switch (spotlightTarget)
            {
                case CircularSpotlightTarget circularSpotlightTarget:
                    AddShape(canvas, paint, circularSpotlightTarget);
                    break;
                case RectangularSpotlightTarget rectangularSpotlightTarget:
                    AddShape(canvas, paint, rectangularSpotlightTarget);
                    break;
            }
        }

        private static void AddShape(Canvas canvas, Paint paint, CircularSpotlightTarget circularSpotlightTarget)
        {
            canvas.DrawCircle(circularSpotlightTarget.Center.X, circularSpotlightTarget.Center.Y, circularSpotlightTarget.CurrentRadius, paint);
        }

        private static void AddShape(Canvas canvas, Paint paint, RectangularSpotlightTarget rectangularSpotlightTarget)
        {
            // Edges come from the centre and half the current size; e.g. centre (100, 50), width
            // 40 and height 20 give left 80, right 120, top 40 and bottom 60.
            var left = rectangularSpotlightTarget.Center.X - rectangularSpotlightTarget.CurrentWidth / 2;
            var right = rectangularSpotlightTarget.Center.X + rectangularSpotlightTarget.CurrentWidth / 2;
            var top = rectangularSpotlightTarget.Center.Y - rectangularSpotlightTarget.CurrentHeight / 2;
            var bottom = rectangularSpotlightTarget.Center.Y + rectangularSpotlightTarget.CurrentHeight / 2;
            // The same corner radius serves as both the x and y radius, so each corner is a
            // circular arc.
            var radius = rectangularSpotlightTarget.CurrentCornerRadius;

            canvas.DrawRoundRect(left, top, right, bottom, radius, radius, paint);
        }
    }
}
