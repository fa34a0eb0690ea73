/*
 * Reverse of BoolToInvisibleConverter. False shows the view and true hides it, as Invisible by
 * default or as the ViewStates passed in the parameter.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Base
{
    public class InvertedBoolToVisibilityConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter is ViewStates invisibiltyFromParameter)
            {
                // Only a boxed ViewStates parameter changes the hidden state; any other parameter
                // type leads to Invisible below.
                return !value ? ViewStates.Visible : invisibiltyFromParameter;
            }

            return !value ? ViewStates.Visible : ViewStates.Invisible;
        }
    }
}
