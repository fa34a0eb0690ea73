/*
 * Shows the markets header for any of the three retrieved-results states. For those values it
 * returns the opposite of MarketSearchResultToVisibilityConverter.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;
using SOLRIRO.Markets.Application.Enums;

namespace FenvaRex.Mobile.Droid.Converters.Transactions
{
    public class MarketSearchResultToMarketsHeaderVisibilityConverter : MvxValueConverter<MarketSearchResult, ViewStates>
    {
        protected override ViewStates Convert(MarketSearchResult value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case MarketSearchResult.LazySearchResultsRetrieved:
                case MarketSearchResult.SearchResultsRetrieved:
                case MarketSearchResult.DefaultTagResultsRetrieved:
                    return ViewStates.Visible;
            }

            // Every other search result, including any added to the enum later, makes the header
            // Gone.
            return ViewStates.Gone;
        }
    }
}
