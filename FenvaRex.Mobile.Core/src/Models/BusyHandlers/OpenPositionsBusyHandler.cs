/*
 * Busy handler for open positions; everything it has comes from BusyHandlerBase.
 */
using MvvmCross;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Models.BusyHandlers
{
    public class OpenPositionsBusyHandler : BusyHandlerBase
    {
    }
}
