/*
 * Shows the done icon while a watchlist is being edited and the edit icon otherwise.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Watchlists
{
    public class WatchlistEditingToButtonImageConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Resource.Drawable.ic_done : Resource.Drawable.ic_edit;
        }
    }
}
