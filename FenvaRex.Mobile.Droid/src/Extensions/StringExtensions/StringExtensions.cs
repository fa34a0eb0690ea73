/*
 * Turns theme keys into Android colors through the theme repository, and turns drawable names into
 * resource ids, for views that keep colors and images as string keys.
 */
using System;
using Android.Content;
using FenvaRex.Mobile.Core.Services.Themes;

namespace FenvaRex.Mobile.Droid.Extensions.StringExtensions
{
    public static class StringExtensions
    {
        public static Android.Graphics.Color ConvertKeyToColor(this string key)
        {
            return ThemeRepositoryLocator.Repository[key].ToAndroidColor();
        }

        public static int ConvertKeyToArgbColor(this string key)
        {
            return key.ConvertKeyToColor().ToArgb();
        }

        /// <summary>
        /// The lookup searches the "drawable" resource type of the application package and returns
        /// 0 when no drawable has that name.
        /// </summary>
        public static int GetDrawableId(this string drawableName, Context context)
        {
            return context.Resources.GetIdentifier(drawableName, nameof(Resource.Drawable).ToLower(),
                context.ApplicationContext.PackageName);
        }
    }
}
