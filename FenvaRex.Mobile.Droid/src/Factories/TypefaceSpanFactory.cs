/*
 * Creates a span that draws text in a given Typeface, using the platform TypefaceSpan on Android P
 * and later and a local fallback span on older versions.
 */
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;

namespace FenvaRex.Mobile.Droid.Factories;

public static class TypefaceSpanFactory
{
    public static MetricAffectingSpan CreateTypefaceSpan(Typeface typeface)
    {
        // The TypefaceSpan(Typeface) constructor exists only from API 28.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
        {
            return new TypefaceSpan(typeface);
        }
        
        return new CiCompatTypefaceSpan(typeface);
    }

    private class CiCompatTypefaceSpan : MetricAffectingSpan
    {
        private readonly Typeface _typeface;

        public CiCompatTypefaceSpan(Typeface typeface)
        {
            _typeface = typeface;
        }
        
        public override void UpdateDrawState(TextPaint textPaint)
        {
            textPaint.SetTypeface(_typeface);
        }

        /// <summary>
        /// Setting the typeface for measuring as well keeps measured text width consistent with
        /// what is drawn.
        /// </summary>
        public override void UpdateMeasureState(TextPaint textPaint)
        {
            textPaint.SetTypeface(_typeface);
        }
    }
}
