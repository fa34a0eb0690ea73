using System;
using System.ComponentModel;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    /// <summary>
    /// Disposing detaches the selected item's forwarded changes.
    /// </summary>
    public partial interface ITradeTicketOrderTypesPO : ISelectableCollectionItemsHolder<ITradeTicketOrderTypePOBase>, IDisposable
    {
    }
}
