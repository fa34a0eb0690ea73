using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Extensions.ObservableCollectionExtensions
{
	/// <summary>
	/// T is unconstrained. When T is a non-nullable value type, item can never be null.
	/// </summary>
	public static class ObservableCollectionExtensions
	{
		#region Static Methods

		/// <summary>
		///    Add item to collection if it is not null
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="collection"></param>
		/// <param name="item"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddIfNotNull<T>(this ObservableCollection<T> collection, T item)
		{
		}

		#endregion
	}
}
