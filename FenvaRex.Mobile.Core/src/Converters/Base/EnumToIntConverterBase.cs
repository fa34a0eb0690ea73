/*
 * A subclass maps the bound value to an enum member, and the binding then receives that member's
 * underlying number as an int.
 */
using MvvmCross.Converters;

using System;
using System.Globalization;

namespace FenvaRex.Mobile.Core.Converters.Base
{
    public abstract class EnumToIntConverterBase<T, TResult> : MvxValueConverter<T, int> where TResult : Enum
    {
        protected abstract TResult ConvertToEnum(T value, Type targetType, object parameter, CultureInfo culture);

        /// <summary>
        /// Convert.ToInt32 reads the enum's numeric value, so a member declared as 3 binds as 3.
        /// </summary>
        protected override int Convert(T value, Type targetType, object parameter, CultureInfo culture) =>
            System.Convert.ToInt32(ConvertToEnum(value, targetType, parameter, culture));
    }
}
