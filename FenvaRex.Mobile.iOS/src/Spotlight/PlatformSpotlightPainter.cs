/*
 * Adds a spotlight target's outline to a CGPath: an ellipse for circular targets and a rounded
 * rectangle for rectangular ones. The public AddShape checks the target's runtime type and hands
 * off to a private overload. A target of any other type adds nothing. Each corner radius is raised
 * to at least MinimumCornerRadius, and so is the factor used to enlarge the circle.
 */
using System;
using System.Drawing;
using FenvaRex.Mobile.Core.CustomActions.Interfaces;
using FenvaRex.Mobile.Core.Spotlight.Targets;
using FenvaRex.Mobile.Core.Spotlight.Targets.Interfaces;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.PlatformUtils;
using CoreGraphics;

namespace FenvaRex.Mobile.iOS.Spotlight
{
    public static class PlatformSpotlightPainter
    {
        /// <summary>
        /// Keeps every arc at a radius of at least 1, so a corner radius of 0 still draws an arc.
        /// </summary>
        private const int MinimumCornerRadius = 1;

        public static void AddShape(CGPath path, ISpotlightTarget spotlightTarget)
        {
            if (spotlightTarget is CircularSpotlightTarget circularSpotlightTarget)
            {
                AddShape(path, circularSpotlightTarget);
            }
            else if (spotlightTarget is RectangularSpotlightTarget rectangularSpotlightTarget)
            {
                AddShape(path, rectangularSpotlightTarget);
            }
        }

        #region Backing Methods

        private static void AddShape(CGPath path, CircularSpotlightTarget circularSpotlightTarget)
        {
            // The radius r becomes max(r, 1) × THIRD + r, so the spotlight is larger than the
            // target's own radius. A radius of 0 gives exactly THIRD.
            var calculatedRadius = (nfloat)(Math.Max(circularSpotlightTarget.Radius, MinimumCornerRadius)
                                            * UIConstants.THIRD + circularSpotlightTarget.Radius);

            var centerPoint = circularSpotlightTarget.Center.ToCGPoint();

            var size = new SizeF((float)calculatedRadius * 2, (float)calculatedRadius * 2);

            // Built as the square of side 2 × radius centred on the target centre, so the ellipse
            // added is a circle.
            path.AddEllipseInRect(new CGRect(
                (nfloat)(centerPoint.X - (size.Width / 2)),
                (nfloat)(centerPoint.Y - (size.Height / 2)),
                (nfloat)size.Width,
                (nfloat)size.Height));
        }

        private static void AddShape(CGPath path, RectangularSpotlightTarget rectangularSpotlightTarget)
        {
            var minX = rectangularSpotlightTarget.Rect.Left;
            var maxX = rectangularSpotlightTarget.Rect.Right;
            var minY = rectangularSpotlightTarget.Rect.Top;
            var maxY = rectangularSpotlightTarget.Rect.Bottom;

            var radiusLT = (nfloat)Math.Max(rectangularSpotlightTarget.RadiusLT, MinimumCornerRadius);
            var radiusRT = (nfloat)Math.Max(rectangularSpotlightTarget.RadiusRT, MinimumCornerRadius);
            var radiusRB = (nfloat)Math.Max(rectangularSpotlightTarget.RadiusRB, MinimumCornerRadius);
            var radiusLB = (nfloat)Math.Max(rectangularSpotlightTarget.RadiusLB, MinimumCornerRadius);

            // Starts just after the top-left corner, then adds a straight side and an arc at each
            // corner in turn: top-right, bottom-right, bottom-left, top-left. The last arc ends
            // back at this start point. For example, a 100 × 40 rectangle at the origin with all
            // radii 0 starts at (1, 0), draws a line to (99, 0) and an arc to (100, 1).
            path.MoveToPoint(minX + radiusLT, minY);

            path.AddLineToPoint(maxX - radiusRT, minY);
            // AddArcToPoint uses the corner as the tangent point, so the arc meets both sides
            // smoothly at distance radiusRT from the corner.
            path.AddArcToPoint(
                maxX, minY,
                maxX, minY + radiusRT,
                radiusRT);

            path.AddLineToPoint(maxX, maxY - radiusRB);
            path.AddArcToPoint(
                maxX, maxY,
                maxX - radiusRB, maxY,
                radiusRB);

            path.AddLineToPoint(minX + radiusLB, maxY);
            path.AddArcToPoint(
                minX, maxY,
                minX, maxY - radiusLB,
                radiusLB);

            path.AddLineToPoint(minX, minY + radiusLT);
            path.AddArcToPoint(
                minX, minY,
                minX + radiusLT, minY,
                radiusLT);
        }

        #endregion
    }
}
