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
        /// Listens to the account's updates, once, whether or not they were listened to before.
        /// </summary>
        void RefreshAccountUpdates();

        /// <summary>
        /// Listens to the updates again after a switch of linked account.
        /// </summary>
        void SwitchAccount();

        /// <summary>
        /// Makes sure the account's V2 order changes are listened to and delivered, once each.
        /// </summary>
        Task SubscribeAccountOrdersV2Async();

        /// <summary>
        /// Stops the account's V2 order changes that SubscribeAccountOrdersV2Async started.
        /// </summary>
        void Unsubscribe();
        
        /// <summary>
        /// Raised with each batch of order changes; subscribers get a list, not single changes.
        /// </summary>
        event EventHandler<IList<OrderV2Change>> Delivered;
    }
}
