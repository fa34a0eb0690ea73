/*
 * Drawable that fills its bounds with a fixed color as a rounded rectangle whose corner radius is
 * half its height, giving a pill shape with fully rounded ends.
 */
using Android.Graphics;
using Android.Graphics.Drawables;

namespace FenvaRex.Mobile.Droid.Drawables;

public class ColorRoundedDrawable : Drawable
{
    private readonly Paint _paint;
    private float _radius;

    public ColorRoundedDrawable(Color color)
    {
        _paint = new Paint(PaintFlags.AntiAlias)
        {
            Color = color
        };
    }

    public override int Opacity => (int)Format.Translucent;

    public override void Draw(Canvas? canvas)
    {
        canvas!.DrawRoundRect(
            Bounds.Left, 
            Bounds.Top, 
            Bounds.Right, 
            Bounds.Bottom, 
            _radius, 
            _radius, 
            _paint);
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

        // Recomputed on each bounds change: a height of 40 gives radius 20. Float division keeps
        // odd heights exact, so 41 gives 20.5.
        _radius = bounds!.Height() / 2f;
    }
}
