/*
 * Turns raw MktState values into a MarketStatusSummary according to the venue, and maps a summary
 * back to one MktState. V1 keeps the direction-restricted states, cash-equity V2 folds LongOnly
 * and ShortOnly into Normal, and crypto V2 reports every state as Normal. States with no matching
 * arm become Unknown in both directions.
 */
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Extensions;

public static class MktStateExtensions
{
    public static MarketStatusSummary ToMarketStatusSummary(this MktState mktState, MarketVenue venue)
    {
        // Positional patterns match on V2's Type; a null venue or a V2 with any other market type
        // matches no arm and throws SwitchExpressionException.
        return venue switch
        {
            MarketVenue.V1 => mktState.ToMarketStatusSummaryV1(),
            MarketVenue.V2 (V2MarketType.CashEquity) => mktState.ToMarketStatusSummaryCashEquity(),
            MarketVenue.V2 (V2MarketType.Crypto) => mktState.ToMarketStatusSummaryCrypto(),
        };
    }

    public static MktState ToMktState(this MarketStatusSummary marketStatusSummary)
    {
        // The reverse mapping loses detail: TradableAndFast becomes Normal and comes back as
        // Tradable, and a cash-equity LongOnly also comes back as Tradable.
        return marketStatusSummary switch
        {
            MarketStatusSummary.Normal => MktState.Tradable,
            MarketStatusSummary.Indicative => MktState.Indicative,
            MarketStatusSummary.PhoneOnly => MktState.PhoneOnly,
            MarketStatusSummary.Closed => MktState.Close,
            MarketStatusSummary.Suspended => MktState.Suspended,
            MarketStatusSummary.CloseOnly => MktState.CloseOnly,
            MarketStatusSummary.LongOnly => MktState.LongOnly,
            MarketStatusSummary.ShortOnly => MktState.ShortOnly,
            _ => MktState.Unknown,
        };
    }
    
    private static MarketStatusSummary ToMarketStatusSummaryV1(this MktState mktState)
    {
        return mktState switch
        {
            MktState.Tradable => MarketStatusSummary.Normal,
            MktState.TradableAndFast => MarketStatusSummary.Normal,
            MktState.Indicative => MarketStatusSummary.Indicative,
            MktState.PhoneOnly => MarketStatusSummary.PhoneOnly,
            MktState.Close => MarketStatusSummary.Closed,
            MktState.Suspended => MarketStatusSummary.Suspended,
            MktState.CloseOnly => MarketStatusSummary.CloseOnly,
            MktState.LongOnly => MarketStatusSummary.LongOnly,
            MktState.ShortOnly => MarketStatusSummary.ShortOnly,
            _ => MarketStatusSummary.Unknown,
        };
    }
    
    /// <summary>
    /// Unlike V1, LongOnly and ShortOnly read as Normal here, so direction limits do not show in
    /// the summary.
    /// </summary>
    private static MarketStatusSummary ToMarketStatusSummaryCashEquity(this MktState mktState)
    {
        return mktState switch
        {
            MktState.Tradable => MarketStatusSummary.Normal,
            MktState.TradableAndFast => MarketStatusSummary.Normal,
            MktState.LongOnly => MarketStatusSummary.Normal,
            MktState.ShortOnly => MarketStatusSummary.Normal,
            MktState.Indicative => MarketStatusSummary.Indicative,
            MktState.PhoneOnly => MarketStatusSummary.PhoneOnly,
            MktState.Close => MarketStatusSummary.Closed,
            MktState.Suspended => MarketStatusSummary.Suspended,
            MktState.CloseOnly => MarketStatusSummary.CloseOnly,
            _ => MarketStatusSummary.Unknown,
        };
    }
    
    /// <summary>
    /// The state is ignored, so even Close or Suspended on a crypto market reads as Normal.
    /// </summary>
    private static MarketStatusSummary ToMarketStatusSummaryCrypto(this MktState mktState)
    {
        return MarketStatusSummary.Normal;
    }
}
