/*
 * Each value matches its member's name letter for letter, so a stored source string compares equal
 * to the member's name.
 */
namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// The screen path an analytics event came from, sent as the event's 'source' attribute.
    /// String constants (not an enum) because RouteInfo keeps its source as a string.
    /// </summary>
    public static class EventSourceEnum
    {
        /// <summary>
        /// Members run in alphabetical order; a new source should keep that order and use a value
        /// equal to its name.
        /// </summary>
        public const string BannerMarketView = "BannerMarketView";
        public const string Favourite = "Favourite";
        public const string MarketChart = "MarketChart";
        public const string MarketOrder = "MarketOrder";
        public const string MarketPosition = "MarketPosition";
        public const string Markets = "Markets";
        public const string Order = "Order";
        /// <summary>
        /// OrderAddMarket and PositionAddMarket name the same action and tell apart which list the
        /// add began from.
        /// </summary>
        public const string OrderAddMarket = "OrderAddMarket";
        public const string OrdersList = "OrdersList";
        public const string OrdersMarketView = "OrdersMarketView";
        public const string PositionAddMarket = "PositionAddMarket";
        public const string PositionClosedTradeAggregate = "PositionClosedTradeAggregate";
        public const string PositionMarketPlaceTradeAgain = "PositionMarketPlaceTradeAgain";
        public const string PositionMarketPriceAlert = "PositionMarketPriceAlert";
        public const string PositionMarketViewChart = "PositionMarketViewChart";
        public const string PositionTradeAggregate = "PositionTradeAggregate";
        public const string PositionsList = "PositionsList";
        public const string PositionsMarketView = "PositionsMarketView";
        public const string PositionsPriceChart = "PositionsPriceChart";
        /// <summary>
        /// The value for a path that matches none of the others.
        /// </summary>
        public const string Unknown = "Unknown";
    }
}
