/*
 * Busy handler for open items; everything it has comes from BusyHandlerBase.
 */
using MvvmCross;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Models.BusyHandlers
{
    public class OpenItemsBusyHandler : BusyHandlerBase
    {
    }
}
