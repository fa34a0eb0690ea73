using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Models.Orders;
using FenvaRex.Mobile.Core.PresentationObjects;

namespace FenvaRex.Mobile.Core.Actions.Orders.Interfaces
{
    /// <summary>
    /// What callers of CancelOrderWithConfirmationAction use of it.
    /// </summary>
    public interface ICancelOrderWithConfirmationAction : IGuardedResultAction<IOrderPO, CancelOrderActionResult>
    {
    }
}
