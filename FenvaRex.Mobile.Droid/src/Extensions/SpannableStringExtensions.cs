/*
 * Returns every span of type T across the whole string, mapping T to its Java class.
 */
using Android.Text;
using Java.Lang;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class SpannableStringExtensions
    {
        public static Object[] GetSpansOfType<T>(this SpannableString spannable)
        {
            return spannable.GetSpans(0, spannable.Length(), Class.FromType(typeof(T)));
        }
    }
}
