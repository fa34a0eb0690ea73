/*
 * Shifts a DateTime to local time and formats it with the culture's short date pattern, dropping
 * the time.
 */
using System.Globalization;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Date;

public class DateToStringConverter : MvxValueConverter<DateTime, string>
{
    protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
    {
        return value.ToLocalTime().ToString("d", culture);
    }
}
