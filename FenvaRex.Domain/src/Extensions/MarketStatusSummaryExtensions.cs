using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Extensions;

/// <summary>
/// Decides which summary states still let open positions have their stops and limits amended.
/// </summary>
public static class MarketStatusSummaryExtensions
{
    /// <summary>
    /// The PositionsTransactionsPage currently amends stops and limits based on the Open quantity. As such when the order button is
    /// selected it first navigates to the relevant page, so the user perceives the ability to amend.
    /// Therefore, we can't prevent the user from amending the stops and limits when the underlying is not tradable.
    /// </summary>
    public static bool IsAvailableForPositionsAmending(this MarketStatusSummary status)
    {
        // PhoneOnly, Closed, Suspended and Unknown are left out, so those states block amending.
        return status.IsOneOf(
            MarketStatusSummary.Normal,
            MarketStatusSummary.Indicative,
            MarketStatusSummary.LongOnly,
            MarketStatusSummary.ShortOnly,
            MarketStatusSummary.CloseOnly
        );
    }

    /// <summary>
    /// The market's positions can be amended (closed) in the state the market is in; a market with no state is unknown.
    /// </summary>
    public static bool IsAvailableForPositionsAmending(this IMarket market) =>
        (market.MarketState?.GetMarketStatusSummary() ?? MarketStatusSummary.Unknown).IsAvailableForPositionsAmending();
}
