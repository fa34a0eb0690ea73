/*
 * Enumerations for the commission units, distance units, market states, market types and tags used
 * by market request and response types. Each member has an explicit number, so its integer value
 * does not depend on its position, and the values need not be contiguous, as in
 * CommissionRateUnits (0, 11, 12, 17, 23).
 */
namespace SOLRIRO.FenvaRex.Endpoints.Market.Enums
{
    public enum CommissionRateUnits
    {
        Undefined = 0,

        MinimumCommissionForEquities = 11,
        EquitiesCommissionRateInBasisPoints = 12,
        CommissionForIndices = 17,
        EquitiesCommissionRateInCentsPerShare = 23
    }

    public enum DistanceUnits
    {
        Undefined = 0,

        Percentage = 26,
        Points = 27
    }

    public enum GuaranteedOrderPremiumUnitType
    {
        Undefined = 0,
        MultipleOfQuantity = 1,
        PercentOfConsideration = 2
    }

    public enum KnockoutDistanceUnits
    {
        Undefined = 0,
        Points = 1
    }

    /// <summary>
    /// No member is 0, so an unset field of this type holds 0, which matches no named member. The
    /// same holds for MarketType and TagType.
    /// </summary>
    public enum MarketSettingsType
    {
        Spread = 1,
        CFD = 2,
        Binary = 3,
        FX = 4,
        Cash = 5,
        All = 6,
        Crypto = 7
    }

    public enum MarketState
    {
        Tradable = 0,
        TradableAndFast = 1,
        Indicative = 2,
        PhoneOnly = 3,
        Close = 4,
        Suspended = 5,
        CloseOnly = 6,
        LongOnly = 7,
        ShortOnly = 8
    }

    public enum MarketType
    {
        Option = 1,
        Ordinary = 2,
        Binary = 4
    }

    public enum MarketUnderlyingType
    {
        Undefined = 0,

        Equity = 1,
        Index = 2,
        Bond = 3,
        FX = 4,
        Commodity = 5,
        InterestRate = 6,
        Metals = 7,
        EquityCommonStock = 8,
        EquityADS = 9,
        Binary = 10,
        Sectors = 11,
        FXHedge = 12,
        Crypto = 13
    }

    /// <summary>
    /// NonOptionMarket (0) and None (3) are distinct values, so a comparison against one never
    /// matches the other.
    /// </summary>
    public enum OptionType
    {
        NonOptionMarket = 0,
        Put = 1,
        Call = 2,
        None = 3
    }

    public enum TagType
    {
        Primary = 1,
        Secondary = 2
    }
}
