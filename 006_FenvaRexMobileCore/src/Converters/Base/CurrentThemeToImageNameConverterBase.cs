using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Base
{
    /// <summary>
    /// Base for converters that choose an image name by theme; subclasses supply the name format
    /// and the theme.
    /// </summary>
    public abstract class CurrentThemeToImageNameConverterBase : IMvxValueConverter
    {
        protected abstract string ImageNameFormat { get; }
        protected abstract string CurrentTheme { get; }
    }
}
