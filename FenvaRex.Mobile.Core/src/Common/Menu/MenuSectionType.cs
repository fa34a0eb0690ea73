/*
 * Kinds of menu sections, including the header, the footer and a banner.
 */
namespace FenvaRex.Mobile.Core.Common.Menu;

public enum MenuSectionType
{
    FundingOptions,
    ResearchAndTradeIdeas,
    TradingHistory,
    Account,
    Header,
    Footer,
    ObsaToOneBanner
    
}
