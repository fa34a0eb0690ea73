// Stand-in for the MvvmCross Visibility plugin's converter (truthy value = visible).
using System.Collections;
using System.Globalization;
using MvvmCross.Converters;

namespace MvvmCross.UI
{
    public enum MvxVisibility
    {
        Visible,
        Collapsed,
        Hidden
    }
}

namespace MvvmCross.Plugin.Visibility
{
    public class MvxVisibilityValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => IsVisible(value) ? MvvmCross.UI.MvxVisibility.Visible : MvvmCross.UI.MvxVisibility.Collapsed;

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();

        private static bool IsVisible(object value) => value switch
        {
            null => false,
            bool b => b,
            string s => !string.IsNullOrEmpty(s),
            int i => i > 0,
            IEnumerable e => e.GetEnumerator().MoveNext(),
            _ => true
        };
    }
}
