/*
 * Records how one order acted on another as a new OrderAction on each call: the actioned and
 * actioning order ids, the quantity, the profit and loss with its currency code, and the action
 * type. The factory has no dependencies and keeps no state.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Values;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// Factory for order actions. It takes no dependencies.
    /// </summary>
    public class OrderActionFactory : IOrderActionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderActionFactory()
        {
            
        }
    

        public IOrderAction Create(int actionedOrderId, int actioningOrderId, decimal quantity, decimal profitAndLoss, string profitAndLossCurrency, OrderActionType orderActionType)
        {
            return new OrderAction(actionedOrderId, actioningOrderId, quantity, profitAndLoss, profitAndLossCurrency, orderActionType);
        }
    }
}
