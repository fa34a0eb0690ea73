using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;

namespace FenvaRex.Domain.Adapter.Factories
{
	/// <summary>
	/// The constructor takes no dependencies, so a snapshot container factory can be created on its
	/// own, with no setup order.
	/// </summary>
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
	}
}
