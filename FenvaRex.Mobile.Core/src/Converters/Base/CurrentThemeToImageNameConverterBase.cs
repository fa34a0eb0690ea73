/*
 * Builds an image name for a binding by formatting a pattern from the subclass with the bound
 * value and the current theme. It converts one way only.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Base
{
    public abstract class CurrentThemeToImageNameConverterBase : IMvxValueConverter
    {
        protected abstract string ImageNameFormat { get; }
        protected abstract string CurrentTheme { get; }

        /// <summary>
        /// {0} takes the bound value and {1} the theme. For example, the format "icon_{0}_{1}" with
        /// value "close" and theme "dark" gives "icon_close_dark".
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            string.Format(ImageNameFormat, value, CurrentTheme);

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            throw new System.NotImplementedException();
    }
}
