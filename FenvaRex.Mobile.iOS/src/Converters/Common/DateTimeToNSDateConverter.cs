/*
 * Declares an MvvmCross converter typed from nullable DateTime to NSDate, with no state of its
 * own.
 */
using FenvaRex.Mobile.Core.Extensions;
using Foundation;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Common
{
  public class DateTimeToNSDateConverter : MvxValueConverter<DateTime?, NSDate>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DateTimeToNSDateConverter() : base()
    {
    }
  }
}
