using System.Collections.Generic;

namespace FenvaRex.Domain.ChangesNotifications
{
    public partial class OrdersChange
    {
        /// <summary>
        /// The orders this change carries: a change holds the one order it is about.
        /// </summary>
        public IEnumerable<OrdersChange> Orders => new[] { this };
    }
}
