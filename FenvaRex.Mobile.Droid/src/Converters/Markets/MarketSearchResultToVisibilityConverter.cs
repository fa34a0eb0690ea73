/*
 * Hides a view (Gone) whenever any of the three retrieved-results states is reached, and shows it
 * otherwise.
 */
using Android.Views;
using MvvmCross.Converters;
using System;
using System.Globalization;
using SOLRIRO.Markets.Application.Enums;

namespace FenvaRex.Mobile.Droid.Converters.Markets
{
    public class MarketSearchResultToVisibilityConverter : MvxValueConverter<MarketSearchResult, ViewStates>
    {
        protected override ViewStates Convert(MarketSearchResult value, Type targetType, object parameter,
            CultureInfo culture)
        {
            switch (value)
            {
                // These three cases fall through to one return, so any kind of retrieved result
                // hides the view.
                case MarketSearchResult.SearchResultsRetrieved:
                case MarketSearchResult.DefaultTagResultsRetrieved:
                case MarketSearchResult.LazySearchResultsRetrieved:

                    return ViewStates.Gone;
                // Catches every other member, including any added to the enum later, which will
                // therefore show the view.
                default:
                    return ViewStates.Visible;
            }
        }
    }
}
