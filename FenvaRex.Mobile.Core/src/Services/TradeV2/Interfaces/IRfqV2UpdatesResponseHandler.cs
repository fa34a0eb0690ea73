using System;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Interfaces
{
    public interface IRfqV2UpdatesResponseHandler
    {
        /// <summary>
        /// Listens for quote updates tied to one transaction id.
        /// </summary>
        void StartListening(Guid transactionId);
        void StopListening();

        /// <summary>
        /// The quote's update last handed to the screen that asked for it.
        /// </summary>
        FenvaRex.Domain.ChangesNotifications.OrderV2Change OrderV2LSResponse { get; set; }

        /// <summary>
        /// How far the server's clock is ahead of the quote's time.
        /// </summary>
        TimeSpan ActualTimeDifference { get; set; }

        /// <summary>
        /// Whether the quote asked for was answered (false once it is turned down).
        /// </summary>
        bool ResponseResult { get; set; }
    }
}
