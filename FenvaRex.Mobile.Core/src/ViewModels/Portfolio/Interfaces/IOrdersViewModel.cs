using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces
{
	/// <summary>
	///     Interface <see cref="IOrdersViewModel" />.
	/// </summary>
	public interface IOrdersViewModel : IPortfolioItemViewModelBase, ISubscriber
	{
		/// <summary>
		///     Gets or sets a value indicating whether [orders changing from dralelia].
		/// </summary>
		/// <value><c>true</c> if [orders changing from dralelia]; otherwise, <c>false</c>.</value>
		bool OrdersChangingFromDralelia
		{
			// Set while a streamed update changes the orders, so other code can tell pushed
			// changes from ones the user made.
			[MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set;
		}

		IActiveOrdersAggregate ActiveOrdersAggregate { get; set; }

		/// <summary>
		///     Replaces the open orders.
		/// </summary>
		/// <param name="openOrders">The open orders.</param>
		/// <returns>The task.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		Task ReplaceOpenOrders(System.Collections.Generic.IList<IOrderPO> openOrders);

		/// <summary>
		///     Replaces the closed orders.
		/// </summary>
		/// <param name="closedOrders">The closed orders.</param>
		/// <returns>The task.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		Task ReplaceClosedOrders(System.Collections.Generic.IList<IClosedOrderPO> closedOrders);
	}
}
