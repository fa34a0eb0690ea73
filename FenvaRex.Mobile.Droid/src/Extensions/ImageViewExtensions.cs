/*
 * Tints image views in four ways: with one color, with a state-to-color map turned into a
 * ColorStateList, with a normal and pressed pair, or with a theme color key. The image-setting
 * helpers load the drawable by name through the context's GetDrawable extension, which lowercases
 * the name first.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class ImageViewExtensions
    {
        public static void SetImageWithColor(this ImageView imageView, Context context, string image, Color color)
        {
            var imageDrawable = context.GetDrawable(image);
            imageDrawable.SetTint(color);
            imageView.SetImageDrawable(imageDrawable);
        }

        public static void SetImageWithColorsForStates(this ImageView imageView, Context context, string image, IDictionary<int, Color> colorsForStates)
        {
            var imageDrawable = context.GetDrawable(image);
            imageView.SetImageDrawable(imageDrawable);
            imageView.SetTintColorsForStates(colorsForStates);
        }

        public static void SetTintColorsForStates(this ImageView imageView, IDictionary<int, Color> colorsForStates)
        {
            if (colorsForStates == null)
            {
                // A null map leaves the current tint unchanged.
                return;
            }

            var (states, colors) = colorsForStates.GetStatesAndColors();
            imageView.ImageTintList = new ColorStateList(states, colors);
        }

        public static void SetTintColorsForStates(this ImageView imageView, Color normalColor, Color pressedColor)
        {
            // A negated state attribute matches when that state is absent, so the first entry
            // covers every non-pressed state and the second covers the pressed one.
            imageView.SetTintColorsForStates(new Dictionary<int, Color>
            {
                { -global::Android.Resource.Attribute.StatePressed, normalColor },
                { global::Android.Resource.Attribute.StatePressed, pressedColor }
            });
        }

        public static void SetTintColor(this ImageView imageView, string colorKey)
        {
            // Looks the color up in the theme repository by key and wraps it in a list that uses
            // that one color for every state.
            imageView.ImageTintList = ColorStateList.ValueOf(Core.Services.Themes.ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor());
        }
    }
}
