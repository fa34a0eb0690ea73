/*
 * Wraps two order ids, a quantity, a profit-and-loss amount with a currency string and an action
 * type in an immutable object exposed through IOrderAction.
 */
namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Enums;
    using Interfaces;

    /// <summary>
    /// Holds values as given, with no checks; ProfitAndLossCurrency may be null.
    /// </summary>
    internal class OrderAction : IOrderAction
    {
        public OrderAction(int actionedOrderId, int actioningOrderId, decimal quantity, decimal profitAndLoss, string profitAndLossCurrency, OrderActionType orderActionType)
        {
            ActionedOrderId = actionedOrderId;
            ActioningOrderId = actioningOrderId;
            Quantity = quantity;
            ProfitAndLoss = profitAndLoss;
            ProfitAndLossCurrency = profitAndLossCurrency;
            OrderActionType = orderActionType;
        }

        /// <summary>
        /// Neither id is checked, unlike MarketTag and Quote, which reject ids below one.
        /// </summary>
        public int ActionedOrderId { get; }
        public int ActioningOrderId { get; }
        public decimal Quantity { get; }
        public decimal ProfitAndLoss { get; }
        /// <summary>
        /// The currency is a plain string rather than an ICurrency, so nothing here links it to a
        /// known currency.
        /// </summary>
        public string ProfitAndLossCurrency { get; }
        public OrderActionType OrderActionType { get; }
    }
}
