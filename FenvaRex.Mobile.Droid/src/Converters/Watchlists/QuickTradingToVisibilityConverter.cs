/*
 * Uses the bool parameter as the base visibility. When the bound market has quick trading enabled,
 * the base is flipped. For example, parameter true gives Gone with quick trading on and Visible
 * with it off.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;
using SOLRIRO.Watchlists.Application.PresentationObjects;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.Converters.Watchlists
{
    public class QuickTradingToVisibilityConverter : MvxValueConverter<WatchlistMarketPO, ViewStates>
    {
        protected override ViewStates Convert(WatchlistMarketPO value, Type targetType, object parameter, CultureInfo culture)
        {
            // A parameter that is not a boxed bool makes the view Gone.
            if (parameter is bool isParameterValue)
            {
                var parameterVisitble = isParameterValue;

                // Values that do not implement IQuickTradeMarketPO, null included, skip the flip
                // and use the parameter as given.
                if (value is IQuickTradeMarketPO watchlistMarket)
                {
                    return ShouldBeVisible(watchlistMarket.IsQuickTradingEnabled ? !parameterVisitble : parameterVisitble);
                }

                return ShouldBeVisible(parameterVisitble);
            }
            return ViewStates.Gone;
        }

        /// <summary>
        /// False maps to Gone, so hidden views give up their layout space.
        /// </summary>
        private static ViewStates ShouldBeVisible(bool shouldBeVisible)
        {
            return shouldBeVisible ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
