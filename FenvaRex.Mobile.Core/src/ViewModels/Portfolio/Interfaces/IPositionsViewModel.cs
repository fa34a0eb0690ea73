using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces
{
	/// <summary>
	/// The open-positions tab of the portfolio.
	/// </summary>
	public interface IPositionsViewModel : IPortfolioItemViewModelBase
	{
		bool WaitingAndLoadingInProgress { [MethodImpl(MethodImplOptions.NoInlining)] set; }

		bool SelectionSwitchedOff { [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// Whether the list shows one netted row per market instead of single positions.
		/// </summary>
		bool ItemsInNet { get; set; }

		/// <summary>
		/// The netted rows, one per market, over the single positions' rows.
		/// </summary>
		IList<IPositionsAggregatePO> OpenPositions { get; set; }

		/// <summary>
		/// The shown positions' aggregate, whose trade-margin changes give the positions their margin.
		/// </summary>
		FenvaRex.Domain.Models.Interfaces.Aggregates.IActiveOrdersAggregate ActiveOrdersAggregate { set; }
	}
}
