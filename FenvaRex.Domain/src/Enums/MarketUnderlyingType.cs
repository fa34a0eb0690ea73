/*
 * Underlying asset classes, 0 undefined through 13 crypto; values are explicit, so appending new
 * kinds keeps existing numbers stable.
 */
namespace FenvaRex.Domain.Enums
{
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
}
