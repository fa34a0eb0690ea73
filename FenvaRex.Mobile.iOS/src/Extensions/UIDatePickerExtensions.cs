/*
 * Adds SafeSetPreferredDatePickerStyle, an extension on UIDatePicker that takes a
 * UIDatePickerStyle argument.
 */
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class UIDatePickerExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SafeSetPreferredDatePickerStyle(this UIDatePicker datePicker, UIDatePickerStyle style)
        {
        }
    }
}
