using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// The answer to a close of positions: the close orders the platform answered, and why the close failed, if it did.
    /// </summary>
    public interface ICloseResponseMessageBase
    {
        IMarket Market { get; }

        IEnumerable<ITradeOrder> Responses { get; }

        string FailReason { get; }

        /// <summary>
        /// The close went out and the platform accepted each of its orders.
        /// </summary>
        bool IsSuccessful { get; }
    }
}
