/*
 * Busy handler for the all-markets list; everything it has comes from BusyHandlerBase.
 */
using MvvmCross;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Models.BusyHandlers
{
    public class AllMarketsBusyHandler : BusyHandlerBase
    {
    }
}
