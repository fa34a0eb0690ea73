/*
 * Adds extension properties so that a market holder gives its market's id, and a market details
 * object gives the parameters for opening its market's full-screen chart.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;

namespace FenvaRex.Domain.Models.Interfaces
{
    public static class MarketHolderExtensions
    {
        /// <summary>
        /// Reads through Market, so a holder whose Market is null throws instead of giving a
        /// default id.
        /// </summary>
        extension(IMarketHolder marketHolder)
        {
            /// <summary>
            /// The id of the holder's market.
            /// </summary>
            public int MarketId => marketHolder.Market.Id;
        }
    }
}

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    public static class MarketDetailsPOExtensions
    {
        /// <summary>
        /// Each read builds a new parameters object, marked as opened by a click.
        /// </summary>
        extension(IMarketDetailsPO marketDetails)
        {
            /// <summary>
            /// The full-screen chart of the details' market.
            /// </summary>
            public IFullscreenChartPrepareParams Market => new FullscreenChartPrepareParams(marketDetails.MarketPO.Market, InvocationOrigin.Click);
        }
    }
}
