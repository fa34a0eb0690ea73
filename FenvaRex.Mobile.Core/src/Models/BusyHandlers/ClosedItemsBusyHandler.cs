/*
 * Busy handler for closed items; everything it has comes from BusyHandlerBase.
 */
using MvvmCross;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Models.BusyHandlers
{
    public class ClosedItemsBusyHandler : BusyHandlerBase
    {
    }
}
