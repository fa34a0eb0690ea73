/*
 * Adds two SetTextColor extension overloads, one on UIPickerView and one on UIDatePicker, each
 * receiving a UIColor.
 */
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class PickerExtensions
    {
        public static void SetTextColor(this UIPickerView pickerView, UIColor color)
        {
        }

        public static void SetTextColor(this UIDatePicker pickerView, UIColor color)
        {
        }
    }
}
