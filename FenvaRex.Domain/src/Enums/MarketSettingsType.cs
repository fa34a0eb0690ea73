/*
 * Settings categories per market kind; All is 6, Crypto follows at 7.
 */
namespace FenvaRex.Domain.Enums
{
    public enum MarketSettingsType
    {
        Unknown = 0,
        Spread = 1,
        CFD = 2,
        Binary = 3,
        FX = 4,
        Cash = 5,
        All = 6,
        Crypto = 7
    }
}
