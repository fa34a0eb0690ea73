/*
 * Shows a TimeSpan as hours, minutes and seconds.
 */
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Time
{
	public class TimeSpanToStringConverter : MvxValueConverter<TimeSpan, String>
     {
         [MethodImpl(MethodImplOptions.NoInlining)]
         public TimeSpanToStringConverter(
         )
         {
         }
 
         protected override String Convert(TimeSpan value)
         {
             // "hh" is the hours component only, so 1 day 2 h 3 min 4 s shows as 02:03:04; the
             // backslashes escape the colons.
             return value.ToString("hh\\:mm\\:ss");
         }
     }
}
