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
    }
}
