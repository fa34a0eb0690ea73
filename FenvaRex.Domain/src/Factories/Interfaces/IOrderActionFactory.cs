/*
 * Builds a record linking an actioned order to an actioning order, with a quantity and a profit
 * and loss.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IOrderActionFactory
    {
        /// <summary>
        /// The currency comes as a plain string, not as an ICurrency.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrderAction Create(int actionedOrderId, int actioningOrderId, decimal quantity, decimal profitAndLoss,
            string profitAndLossCurrency, OrderActionType orderActionType);
    }
}
