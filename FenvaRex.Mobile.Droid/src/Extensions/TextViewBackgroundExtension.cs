/*
 * Builds rounded-rectangle backgrounds with per-corner radii, a fill, an optional border, and the
 * option to hide single border edges. SetRoundedBackground just assigns the drawable from
 * GetRoundedBackground to the view.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class TextViewBackgroundExtension
    {
        public static void SetRoundedBackground(this TextView button, float topLeft, float topRight, float bottomRight, float bottomLeft,
            int backgroundColor, int borderWidth = 0, int borderColor = global::Android.Resource.Color.Transparent, bool removeLeftBorder = false,
            bool removeTopBorder = false, bool removeRightBorder = false, bool removeBottomBorder = false)
        {
            button.Background = GetRoundedBackground(topLeft, topRight, bottomRight, bottomLeft, backgroundColor, borderWidth, borderColor,
                removeLeftBorder, removeTopBorder, removeRightBorder, removeBottomBorder);
        }

        public static Drawable GetRoundedBackground(float topLeft, float topRight, float bottomRight, float bottomLeft, int backgroundColor,
            int borderWidth = 0, int borderColor = global::Android.Resource.Color.Transparent, bool removeLeftBorder = false, bool removeTopBorder = false,
            bool removeRightBorder = false, bool removeBottomBorder = false)
        {
            // Radii come as x/y pairs going clockwise from top-left, so each corner gets the same
            // horizontal and vertical radius.
            var corners = new float[] { topLeft, topLeft, topRight, topRight, bottomRight, bottomRight, bottomLeft, bottomLeft };

            var shape = new GradientDrawable();
            shape.SetShape(ShapeType.Rectangle);
            shape.SetCornerRadii(corners);
            shape.SetColor(backgroundColor);
            // The default border color is a resource id rather than a color value, so it is mapped
            // to Color.Transparent; any other value is read as an ARGB int.
            shape.SetStroke(borderWidth, borderColor == global::Android.Resource.Color.Transparent ? Color.Transparent : new Color(borderColor));

            // A negative inset extends the shape past that edge by borderWidth, which pushes that
            // side's stroke outside the view's bounds: borderWidth 2 with removeLeftBorder gives a
            // left inset of -2.
            return new InsetDrawable(shape, removeLeftBorder ? -borderWidth : 0, removeTopBorder ? -borderWidth : 0,
                removeRightBorder ? -borderWidth : 0, removeBottomBorder ? -borderWidth : 0);
        }
    }
}
