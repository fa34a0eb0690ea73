using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// The orders whose associated stops and limits are checked, and cancelled where disabled.
    /// </summary>
    public class CancelAssociatedStopLimitsParameter
    {
        public CancelAssociatedStopLimitsParameter(IEnumerable<IOrder> orders)
        {
            Orders = orders;
        }

        public IEnumerable<IOrder> Orders { get; }
    }
}
