/*
 * Two fixed points, x then y, shared read-only as Bezier control points.
 */
using System.Numerics;

namespace FenvaRex.Mobile.Core.Helpers
{
	public static class BezierHelper
    {
		public static readonly Vector2 FirstBezierPoint = new Vector2(0.9f, 0);
	    public static readonly Vector2 SecondBezierPoint = new Vector2(0.3f, 0.9f);
	}
}
