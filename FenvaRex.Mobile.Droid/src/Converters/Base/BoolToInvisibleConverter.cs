/*
 * Maps a bound bool to an Android view state. True shows the view. False hides it as Invisible,
 * unless the binding parameter supplies its own hidden state.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Base
{
    public class BoolToInvisibleConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a boxed ViewStates such as Gone; a string like "Gone" falls
            // through to Invisible.
            if (parameter is ViewStates invisibiltyFromParameter)
            {
                return value ? ViewStates.Visible : invisibiltyFromParameter;
            }

            return value ? ViewStates.Visible : ViewStates.Invisible;
        }
    }
}
