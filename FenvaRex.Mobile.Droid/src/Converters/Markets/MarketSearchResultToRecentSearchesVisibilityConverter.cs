/*
 * Shows the recent-searches area only when the search result is DefaultTagResultsRetrieved. Every
 * other result, including the other retrieved states, makes it Gone.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;
using SOLRIRO.Markets.Application.Enums;

namespace FenvaRex.Mobile.Droid.Converters.Markets
{
    public class MarketSearchResultToRecentSearchesVisibilityConverter : MvxValueConverter<MarketSearchResult, ViewStates>
    {
        protected override ViewStates Convert(MarketSearchResult value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == MarketSearchResult.DefaultTagResultsRetrieved)
            {
                return ViewStates.Visible;
            }

            return ViewStates.Gone;
        }
    }
}
