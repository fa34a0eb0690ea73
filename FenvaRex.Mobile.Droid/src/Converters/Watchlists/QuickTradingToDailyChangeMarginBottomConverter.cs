/*
 * Chooses the bottom margin under a market row's daily-change text. Rows with quick trading
 * enabled get the quick-trade dimension, and all other supported rows get the normal one.
 */
using System;
using System.Globalization;
using Android.App;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Converters;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;
using Java.Lang;
using SOLRIRO.Markets.Contracts.PresentationObjects;

namespace FenvaRex.Mobile.Droid.Converters.Watchlists
{
    public class QuickTradingToDailyChangeMarginBottomConverter : MvxValueConverter<IPOBase, float>
    {
        protected override float Convert(IPOBase value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both dimensions are read from application resources on every call. GetDimension
            // returns pixels scaled for the device.
            var resources = Application.Context.Resources;
            var normalMarginBottom = resources.GetDimension(Resource.Dimension.watchlists_daily_change);
            var quickTradingMarginBottom = resources.GetDimension(Resource.Dimension.watchlists_daily_change_quicktrade);

            // Case order matters. A value that implements both IQuickTradeMarketPO and
            // IWatchlistMarketPO matches the first case and so gets the quick-trading check.
            switch (value)
            {
                case IQuickTradeMarketPO watchlistMarket:
                    return watchlistMarket.IsQuickTradingEnabled
                        ? quickTradingMarginBottom
                        : normalMarginBottom;
                case IWatchlistMarketPO _:
                    return normalMarginBottom;
                case IMarketPO _:
                    return normalMarginBottom;
            }

            // Any other type, and null, throws a Java IllegalArgumentException. For null the type
            // name prints as empty.
            throw new IllegalArgumentException($"{value?.GetType().Name} is not a valid type.");
        }
    }
}
