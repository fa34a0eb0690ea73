/*
 * Names six app pages, each pinned to an explicit integer from 0 to 5.
 */
namespace FenvaRex.Mobile.Core.Models
{
    public enum AppPage
    {
        Dashboard = 0,
        Positions = 1,
        Orders = 2,
        Watchlists = 3,
        Search = 4
        ,MetaTrader = 5
    }
}
