using System;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces
{
    /// <summary>
    /// A screen that listens to the V2 order updates of the transaction it was opened for.
    /// </summary>
    public interface IOrderV2UpdatesListenerViewModelBase
    {
        Guid TransactionId { get; }
    }
}
