/*
 * Turns the selector's inputs into what it shows: its state decides whether the price labels are
 * active, its type picks a scheme, and a market price becomes the selector's update parameter; no
 * method keeps state.
 */
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Models.Markets;
using FenvaRex.Mobile.Core.Schemes.Selectors.MarketDirectionSelector;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// What the buy/sell selector derives from its state, look and the market's price.
    /// </summary>
    public static class MarketDirectionSelectionExtensions
    {
        /// <summary>
        /// Buy and sell labels follow the same rule: active only in NormalSelector, inactive in
        /// every other state.
        /// </summary>
        public static MarketDirectionPriceLabelState GetBuyLabelPriceState(this DirectionSelectorState state) =>
            new MarketDirectionPriceLabelState { IsActive = state == DirectionSelectorState.NormalSelector };

        public static MarketDirectionPriceLabelState GetSellLabelPriceState(this DirectionSelectorState state) =>
            new MarketDirectionPriceLabelState { IsActive = state == DirectionSelectorState.NormalSelector };

        /// <summary>
        /// Every type gets the ProductPage scheme, whatever its value.
        /// </summary>
        public static CiMarketDirectionSegmentedControlScheme GetScheme(this MarketDirectionSegmentedControlType type) =>
            CiMarketDirectionSegmentedControlSchemes.ProductPage;

        /// <summary>
        /// Only the status summary and the buy and sell prices are copied.
        /// </summary>
        public static MarketPriceUpdateParam ToUpdateParam(this MarketPrice marketPrice) =>
            new MarketPriceUpdateParam
            {
                MarketStatusSummary = marketPrice.MarketStatusSummary,
                BuyPrice = marketPrice.BuyPrice,
                SellPrice = marketPrice.SellPrice
            };
    }
}
