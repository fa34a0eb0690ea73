using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Responses
{
    /// <summary>
    /// The outcome of a close of positions held in one direction: the close order sent, with what the close cost.
    /// </summary>
    public class SameDirectionClosePositionResponse : ClosePositionResponse
    {
        public SameDirectionClosePositionResponse()
        {
        }

        /// <summary>
        /// A copy of the response given.
        /// </summary>
        public SameDirectionClosePositionResponse(SameDirectionClosePositionResponse response)
        {
            FailReason = response.FailReason;
            Order = response.Order;
        }

        public SameDirectionClosePositionResponseOrder Order { get; set; }

        /// <summary>
        /// The close orders the platform answered.
        /// </summary>
        public IEnumerable<ITradeOrder> Responses => Order?.Request == null ? new ITradeOrder[0] : new[] { Order.Request };
    }

    /// <summary>
    /// A close order sent, with the break-even price, the profit or loss and the VAT of the close.
    /// </summary>
    public class SameDirectionClosePositionResponseOrder
    {
        public ITradeOrder Request { get; set; }

        public decimal BreakEvenPrice { get; set; }

        public decimal ProfitLoss { get; set; }

        public decimal Vat { get; set; }
    }
}
