/*
 * Looks up resources by name in the application's package: dimensions come back in pixels and
 * throw when missing, while drawables return the raw id.
 */
using MvvmCross;
using MvvmCross.Platforms.Android;
using System;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class ResourcesExtensions
    {
        private const string DimenDefType = "dimen";

        private static IMvxAndroidGlobals _androidGlobals;
        /// <summary>
        /// Resolved from the MvvmCross container on first use and cached after that.
        /// </summary>
        private static IMvxAndroidGlobals AndroidGlobals => _androidGlobals ??= Mvx.IoCProvider.Resolve<IMvxAndroidGlobals>();
        private static string PackageName => AndroidGlobals.ApplicationContext.PackageName;

        public static int GetDimensionPixelSize(this Android.Content.Res.Resources resources, string name)
        {
            var identifier = resources.GetIdentifier(name, DimenDefType, PackageName);
            // GetIdentifier returns 0 for an unknown name, and that 0 is turned into an
            // ArgumentException instead of being passed on.
            if (identifier == 0)
            {
                throw CiException<ArgumentException>.Create("name", $"id for {name} not found");
            }

            return resources.GetDimensionPixelSize(identifier);
        }

        public static int GetDrawableByName(this Android.Content.Res.Resources resources, string name)
        {
            var resourceId = resources.GetIdentifier(name, "drawable", PackageName);

            // Unlike GetDimensionPixelSize, a missing drawable yields 0 here, which is left for
            // callers to handle.
            return resourceId;
        }
    }
}
