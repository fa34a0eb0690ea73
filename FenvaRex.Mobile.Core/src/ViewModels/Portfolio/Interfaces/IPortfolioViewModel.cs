using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.Shared.Abstractions.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces
{
	/// <summary>
	///     Interface <see cref="IPortfolioViewModel" />.
	/// </summary>
	public interface IPortfolioViewModel : IViewModelBase<IPortfolioPrepareParams>
		, ISetToDefaultViewModel
		, ISwitchAccountHandler
	{
		/// <summary>
		///     Gets the orders view model.
		/// </summary>
		/// <value>The orders view model.</value>
		IOrdersViewModel OrdersViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the positions view model.
		/// </summary>
		/// <value>The positions view model.</value>
		IPositionsViewModel PositionsViewModel { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets or sets the current item.
		/// </summary>
		/// <value>The current item.</value>
		IPortfolioItemViewModelBase CurrentItem
		{
			// Holds either the orders or the positions view model and decides which list the
			// screen shows.
			[MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set;
		}

		/// <summary>
		///     Gets or sets the active orders aggregate.
		/// </summary>
		/// <value>The active orders aggregate.</value>
		IActiveOrdersAggregate ActiveOrdersAggregate
		{
			// Settable so the active orders aggregate can be swapped out, for example after
			// switching account.
			[MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set;
		}
	}
}
