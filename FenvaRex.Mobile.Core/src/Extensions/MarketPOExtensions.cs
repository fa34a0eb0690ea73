using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Themes.ColorDefinitions;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// A market's price shown as text, with the colour the screen paints it in.
    /// </summary>
    public class MarketPriceText : IFormattedDecimal
    {
        public decimal Value { get; set; }

        public string FormattedValue { get; set; }

        public NullableColor FirstColor { get; set; }
    }

    /// <summary>
    /// The market's prices as the buy/sell selector shows them: offer (buy), bid (sell) and the
    /// spread between them, at the market's precision; a price's colour stays with its market.
    /// </summary>
    public static class MarketPOExtensions
    {
        private static readonly ConditionalWeakTable<IMarketPO, MarketPriceText[]> Texts = new();

        extension(IMarketPO marketPO)
        {
            public IMarket Model => marketPO.Market;

            public MarketPriceText FormattedOfferPriceText => marketPO.GetText(0, marketPO.Market?.MarketPrice?.BuyPrice);

            public MarketPriceText FormattedBidPriceText => marketPO.GetText(1, marketPO.Market?.MarketPrice?.SellPrice);

            public MarketPriceText FormattedSpreadValueText => marketPO.GetText(2, marketPO.Market?.MarketPrice?.Spread?.Value);

            /// <summary>
            /// Tells the bindings that the prices changed.
            /// </summary>
            public void RefreshMarketPrices() => marketPO.RaisePropertyChanged(string.Empty);

            private MarketPriceText GetText(int index, decimal? value)
            {
                var text = Texts.GetValue(marketPO, _ => new[] { new MarketPriceText(), new MarketPriceText(), new MarketPriceText() })[index];
                text.Value = value ?? 0;
                text.FormattedValue = value?.ToString("F" + (marketPO.Market?.PriceDecimalPlaces ?? 0));
                return text;
            }
        }

        extension(IMarket market)
        {
            /// <summary>
            /// Open for trading at its latest price (fully, to close only, or one way only).
            /// </summary>
            public bool IsTradeable => market.MarketPrice?.MarketStatusSummary is MarketStatusSummary.Normal or MarketStatusSummary.CloseOnly
                or MarketStatusSummary.LongOnly or MarketStatusSummary.ShortOnly;

            public bool IsMarginAllowed => !market.IsDMA;

            public bool IsDmaAllowed => market.IsDMA;
        }

        extension(IFormattedDecimal formattedDecimal)
        {
            public string FormattedValueToDisplay => formattedDecimal?.FormattedValue;

            public bool GetIsVisible() => !string.IsNullOrEmpty(formattedDecimal?.FormattedValue);
        }
    }
}
