using System;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Order update that was not delivered over the stream, keyed by UniqueId.
    /// </summary>
    public interface IDraleliaUndeliveredOrderData
    {
        /// <summary>
        /// Key that identifies the undelivered update.
        /// </summary>
        string UniqueId { get; }

        /// <summary>
        /// The time that is used to indicate the date that the server processed the dma order.
        /// </summary>
        DateTime ApiResponseTime { get; }
    }
}
