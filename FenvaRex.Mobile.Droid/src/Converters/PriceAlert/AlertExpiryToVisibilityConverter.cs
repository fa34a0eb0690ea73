/*
 * Turns the bound alert expiry into a visibility result with the core converter, then into a
 * platform visibility with the MvvmCross converter. Both converters are created on every call.
 */
using System;
using System.Globalization;
using FenvaRex.Mobile.Core.Converters.Alerts;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.Converters.PriceAlert
{
    public class AlertExpiryToVisibilityConverter : MvvmCross.Converters.MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var visibily = new AlertExpiryToVisibleConverter().Convert(value, null, parameter, culture);

            return new MvxVisibilityValueConverter().Convert(visibily, targetType, parameter, culture);

        }
    }
}
