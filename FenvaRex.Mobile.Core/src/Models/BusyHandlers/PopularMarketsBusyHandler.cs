/*
 * Busy handler for popular markets; everything it has comes from BusyHandlerBase.
 */
using MvvmCross;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Models.BusyHandlers
{
    public class PopularMarketsBusyHandler : BusyHandlerBase
    {
    }
}
