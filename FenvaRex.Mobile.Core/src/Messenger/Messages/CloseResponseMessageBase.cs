/*
 * Base for messages that report a position close on a market. Each subclass chooses which orders
 * of its typed response count as Responses, and IsSuccessful judges those orders.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// The answer to a close of positions on a market, as the close action gave it.
    /// </summary>
    public abstract class CloseResponseMessageBase<TResponse> : MvxMessage, ICloseResponseMessageBase
        where TResponse : ClosePositionResponse
    {
        protected CloseResponseMessageBase(object sender, IMarket market, TResponse response) : base(sender)
        {
            Market = market;
            Response = response;
        }

        public IMarket Market { get; }

        public TResponse Response { get; }

        public abstract IEnumerable<ITradeOrder> Responses { get; }

        public string FailReason => Response.FailReason;

        /// <summary>
        /// True only when there is no fail reason, at least one order, and every order was
        /// accepted. An empty list gives false, and so do two orders with one rejected. Responses
        /// is enumerated twice here.
        /// </summary>
        public bool IsSuccessful => FailReason == null && Responses.Any() && Responses.All(order => order.IsAccepted);
    }
}
