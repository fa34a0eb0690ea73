/*
 * Declares a handler for undelivered order updates. It registers order data of any
 * IDraleliaUndeliveredOrderData type and takes delivery notices by string id. It raises
 * UndeliveredUpdateTimeout with order data, and it can be switched on or off, initialized, reset
 * and cleared.
 */
using System;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Processors.Interfaces
{
    public interface IDraleliaUndeliveredUpdatesHandler
    {
        event EventHandler<IDraleliaUndeliveredOrderData> UndeliveredUpdateTimeout;
        
        void SetShouldReactOnUpdates(bool shouldReactOnUpdates);
        void Initialize();
        void Reset();
        void Clear();
        void DraleliaUpdateDelivered(string id);
        void RegisterOrderUpdate<TOrderData>(params TOrderData[] orderDatas) where TOrderData : IDraleliaUndeliveredOrderData;
    }
}
