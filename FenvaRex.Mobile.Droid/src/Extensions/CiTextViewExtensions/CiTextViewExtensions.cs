/*
 * Builds a pressed/default text color list for a CiTextView from its current scheme and installs
 * it on the view. Each color is read from the scheme's StatefulTextColor map, keyed by the integer
 * value of a ButtonState.
 */
using Android.Content.Res;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Extensions.StringExtensions;
using FenvaRex.Mobile.Droid.UILibrary;

namespace FenvaRex.Mobile.Droid.Extensions.CiTextViewExtensions
{
    public static class CiTextViewExtensions
    {
        public static void SetStatefulTextColorsFromScheme(this CiTextView textView)
        {
            var colorStateList = new ColorStateList(
                new[] { States.Pressed, States.Default },
                new[]
                {
                    GetStatefulColor(textView, ButtonState.PRESSED),
                    GetStatefulColor(textView, ButtonState.DEFAULT),
                });
            
            // Releases the managed wrapper of the old color list before the new list replaces it.
            textView.TextColors.Dispose();
            textView.SetTextColor(colorStateList);
        }

        private static int GetStatefulColor(CiTextView textView, ButtonState state)
        {
            var key = (int)state;

            // A null view, scheme or map, or a missing key, gives transparent instead of throwing.
            if (textView?.CurrentScheme?.StatefulTextColor?.ContainsKey(key) != true)
            {
                return System.Drawing.Color.Transparent.ToArgb();
            }

            return textView.CurrentScheme.StatefulTextColor[key].ConvertKeyToArgbColor();
        }
    }
}
