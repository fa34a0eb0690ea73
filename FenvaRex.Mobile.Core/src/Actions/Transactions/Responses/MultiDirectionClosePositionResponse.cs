using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Responses
{
    /// <summary>
    /// The outcome of a close of positions held both ways: the order closing the buys and the one closing the sells
    /// (either is null when that side had nothing to close).
    /// </summary>
    public class MultiDirectionClosePositionResponse : ClosePositionResponse
    {
        public ITradeOrder BuyOrder { get; set; }

        public ITradeOrder SellOrder { get; set; }

        /// <summary>
        /// The close orders the platform answered.
        /// </summary>
        public IEnumerable<ITradeOrder> Responses => new[] { BuyOrder, SellOrder }.Where(order => order != null);
    }
}
