using System;

namespace FenvaRex.Mobile.Core.AppEvents.Trade
{
    /// <summary>
    /// Raised once a placed trade has reached its confirmation.
    /// </summary>
    public class OrderPlacedEventArgs : EventArgs
    {
    }
}
