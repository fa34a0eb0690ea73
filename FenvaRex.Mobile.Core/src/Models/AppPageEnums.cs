/*
 * Enums for the inactivity-timeout choices and the app pages; each InactivityTimeout value equals
 * its span in minutes, for example TwoHours = 120.
 */
namespace FenvaRex.Mobile.Core.Models
{
    public enum InactivityTimeout
    {
        TenMinutes = 10,
        ThirtyMinutes = 30,
        OneHour = 60,
        TwoHours = 120,
        TwentyFourHours = 1440
    }
    
    public enum AppPage
    {
        Dashboard,
        Positions,
        Orders,
        Watchlists,
        Search,
        MetaTrader,
        UpdateLimitAndStop,
    }
}
