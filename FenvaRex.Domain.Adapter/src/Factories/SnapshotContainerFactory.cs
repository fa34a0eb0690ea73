/*
 * Makes snapshot containers through the ISnapshotContainerFactory interface. The factory holds no
 * state, and every container it returns gets the snapshot lifetime the caller passes.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Snapshots;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.Snapshots;

namespace FenvaRex.Domain.Adapter.Factories
{
	public class SnapshotContainerFactory : ISnapshotContainerFactory
	{
		#region Constructors

		/// <summary>
		///    Initializes a new instance of the <see cref="SnapshotContainerFactory"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SnapshotContainerFactory()
		{
		}

		#endregion

		/// <summary>
		/// T must clone to its own type and be a snapshot. Each call returns a separate container.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISnapshotContainer<T> Create<T>(TimeSpan snapshotLifetime) where T : ICloneable<T>, ISnapshot =>
			new SnapshotContainer<T>(snapshotLifetime);
	}
}
