/*
 * Drawable that fills one anti-aliased circle of a fixed color, centered in its bounds and sized
 * to their shorter side.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using System;

namespace FenvaRex.Mobile.Droid.Drawables;

public class ColorCircleDrawable : Drawable
{
    private readonly Paint _paint;
    private float _radius;

    public ColorCircleDrawable(Color color)
    {
        _paint = new Paint(PaintFlags.AntiAlias)
        {
            Color = color,
        };
    }

    public override int Opacity => (int)Format.Translucent;

    public override void Draw(Canvas? canvas)
    {
        canvas!.DrawCircle(Bounds.CenterX(), Bounds.CenterY(), _radius, _paint);
    }

    public override void SetAlpha(int alpha)
    {
        _paint.Alpha = alpha;
    }

    public override void SetColorFilter(ColorFilter? colorFilter)
    {
        _paint.SetColorFilter(colorFilter);
    }

    protected override void OnBoundsChange(Rect? bounds)
    {
        base.OnBoundsChange(bounds);

        // The radius is half the shorter side, so bounds of 40x30 give 15. Until bounds are set
        // the radius stays 0 and nothing shows.
        _radius = (float)Math.Min(bounds!.Width(), bounds.Height()) / 2;
    }
}
