/*
 * Maps a market status icon key to a drawable id. Only the indicative-status key has an icon.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Transactions
{
    public class MarketStatusIconKeyToResourceIdConverter : MvxValueConverter<string, int>
    {
        protected override int Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == "Indicative_Market_Status")
            {
                return Resource.Drawable.eye;
            }
            // Any other key, null included, yields -1 instead of a drawable id.
            return -1;
        }
    }
}
