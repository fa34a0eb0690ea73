using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;

namespace FenvaRex.Domain.ChangesNotifications
{
    /// <summary>
    /// The contract id can be set from outside but read only from within this class; the NIGO state is read by the
    /// contract the change is applied to.
    /// </summary>
    public class ContractChange : EventArgs, ISnapshot, IOriginAware
    {
        public int ContractId { set; private get; }
        public bool IsNIGO { set; get; }
        public Origin Origin { set; get; }

        /// <summary>
        /// Nothing assigns this, so it is always false.
        /// </summary>
        public bool ShouldKeepSnapshotAlive { get; }
    }
}
