/*
 * Extends MvvmCross's two-type converter with a third type parameter, so subclasses implement a
 * Convert overload whose parameter argument is typed TParam rather than object.
 */
using MvvmCross.Converters;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Base
{
  public abstract class MvxValueConverter<TFrom, TTo, TParam> : MvxValueConverter<TFrom, TTo>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract TTo Convert(TFrom value, Type targetType, TParam parameter, CultureInfo culture);

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected MvxValueConverter() : base()
    {
    }
  }
}
