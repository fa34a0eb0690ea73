/*
 * Ignores the bound value and returns the binding parameter, so the binding itself supplies a
 * constant.
 */
using FenvaRex.Mobile.Core.Extensions;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    public class ParameterConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => parameter;
    }
}
