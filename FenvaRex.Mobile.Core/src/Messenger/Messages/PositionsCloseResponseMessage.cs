/*
 * Close-response message for a SameDirectionClosePositionResponse. Its orders pass straight
 * through as Responses, which the base's IsSuccessful checks.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// The answer to a close of positions held one way.
    /// </summary>
    public class PositionsCloseResponseMessage : CloseResponseMessageBase<SameDirectionClosePositionResponse>
    {
        public PositionsCloseResponseMessage(object sender, IMarket market, SameDirectionClosePositionResponse response)
            : base(sender, market, response)
        {
        }

        /// <summary>
        /// A response with no orders makes IsSuccessful false, even when FailReason is null.
        /// </summary>
        public override IEnumerable<ITradeOrder> Responses => Response.Responses;
    }
}
