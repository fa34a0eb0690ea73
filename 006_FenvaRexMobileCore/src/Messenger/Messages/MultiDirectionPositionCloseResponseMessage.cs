using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// The answer to a close of positions held both ways.
    /// </summary>
    public class MultiDirectionPositionCloseResponseMessage : MvxMessage, ICloseResponseMessageBase
    {
        public MultiDirectionPositionCloseResponseMessage(object sender, IMarket market, MultiDirectionClosePositionResponse response) : base(sender)
        {
            Market = market;
            Response = response;
        }

        public IMarket Market { get; }

        public MultiDirectionClosePositionResponse Response { get; }

        public IEnumerable<ITradeOrder> Responses => Response.Responses;

        public string FailReason => Response.FailReason;

        public bool IsSuccessful => FailReason == null && Responses.Any() && Responses.All(order => order.IsAccepted);
    }
}
