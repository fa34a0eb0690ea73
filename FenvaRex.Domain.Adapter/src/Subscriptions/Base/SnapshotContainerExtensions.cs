using System;
using System.Linq;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Interfaces.Snapshots;

namespace FenvaRex.Domain.Adapter.Subscriptions.Base
{
    public static class SnapshotContainerExtensions
    {
        /// <summary>
        /// The first kept snapshot matching the predicate, or the default when none does.
        /// </summary>
        public static T FindFreshValueOrDefault<T>(this ISnapshotContainer<T> snapshots, Func<T, bool> predicate)
            where T : ICloneable<T>, IOriginAware =>
            snapshots.Select(pair => pair.Value).FirstOrDefault(predicate);
    }
}
