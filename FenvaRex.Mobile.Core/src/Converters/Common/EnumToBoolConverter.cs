/*
 * Returns true when the bound enum equals the binding parameter, so one converter can drive a
 * per-member choice.
 */
using MvvmCross.Converters;
using System;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    public class EnumToBoolConverter : MvxValueConverter<Enum, bool>
    {
        /// <summary>
        /// Enum.Equals also compares types, so an int or another enum's member never matches.
        /// </summary>
        protected override bool Convert(Enum value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            value != null && value.Equals(parameter);
    }
}
