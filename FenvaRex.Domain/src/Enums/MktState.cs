/*
 * Market tradability states from 0 to 8, with Unknown at 128, apart from that range.
 */
namespace FenvaRex.Domain.Enums
{
    public enum MktState
    {
        Tradable = 0,
        TradableAndFast = 1,
        Indicative = 2,
        PhoneOnly = 3,
        Close = 4,
        Suspended = 5,
        CloseOnly = 6,
        LongOnly = 7,
        ShortOnly = 8,
        Unknown = 128
    }
}
