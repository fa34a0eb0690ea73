using System;
using System.Collections.Generic;

using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Interfaces
{
    public interface IGlobalLSUpdatesService
    {
        void StartListening();

        void StopListening();
        
        /// <summary>
        /// Raised with each batch of order changes; subscribers get a list, not single changes.
        /// </summary>
        event EventHandler<IList<OrderV2Change>> Delivered;
    }
}
