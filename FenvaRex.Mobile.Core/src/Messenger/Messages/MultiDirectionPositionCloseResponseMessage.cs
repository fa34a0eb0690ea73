/*
 * Close-response message for a MultiDirectionClosePositionResponse. It exposes that response's
 * orders as Responses, which subscribers and the base's IsSuccessful check.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// The answer to a close of positions held both ways.
    /// </summary>
    public class MultiDirectionPositionCloseResponseMessage : CloseResponseMessageBase<MultiDirectionClosePositionResponse>
    {
        public MultiDirectionPositionCloseResponseMessage(object sender, IMarket market, MultiDirectionClosePositionResponse response)
            : base(sender, market, response)
        {
        }

        /// <summary>
        /// Reads through to the response on every access, so the base sees the response's list as
        /// it is at that moment.
        /// </summary>
        public override IEnumerable<ITradeOrder> Responses => Response.Responses;
    }
}
