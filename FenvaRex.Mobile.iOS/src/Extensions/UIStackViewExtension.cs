/*
 * Sets a UIStackView's background from a color key resolved through
 * AppInfo.FenvaRexSettingsProvider.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class UIStackViewExtension
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetBackgroundColorOldApproach(this UIStackView stackView, string colorKey)
        {
            var originalColor = stackView.BackgroundColor;
            var color = AppInfo.FenvaRexSettingsProvider.GetUIColor(colorKey);

            // BackgroundColor is written only when the resolved color differs from the current one
            // by Equals; an unchanged color leaves the property untouched.
            if (!color.Equals(originalColor))
                stackView.BackgroundColor = color;
        }
    }
}
