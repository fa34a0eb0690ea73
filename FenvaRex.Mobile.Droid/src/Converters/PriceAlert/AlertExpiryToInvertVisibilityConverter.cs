/*
 * Chains two converters. The core expiry converter turns the bound value into an invisibility
 * result, and the MvvmCross visibility converter maps that to a platform visibility.
 */
using System;
using System.Globalization;
using FenvaRex.Mobile.Core.Converters.Alerts;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.Converters.PriceAlert
{
    public class AlertExpiryToInvertVisibilityConverter : MvvmCross.Converters.MvxValueConverter
    {
        /// <summary>
        /// Both inner converters are made once and reused on every call.
        /// </summary>
        private readonly AlertExpiryToInvisibleConverter _alertExpiryToInvisibleConverter =
            new AlertExpiryToInvisibleConverter();
        private readonly MvxVisibilityValueConverter _mvxVisibilityValueConverter = new MvxVisibilityValueConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The inner converter gets a null target type. The parameter and culture are forwarded
            // to both converters unchanged.
            var invisibility = _alertExpiryToInvisibleConverter.Convert(value, null, parameter, culture);

            return _mvxVisibilityValueConverter.Convert(invisibility, targetType, parameter, culture);
        }
    }
}
