/*
 * Market categories; Crypto is the default zero value.
 */
namespace FenvaRex.Domain.Enums;

public enum V2MarketType
{
    Crypto,
    CashEquity
}
