using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces
{
	/// <summary>
	/// The open-positions tab of the portfolio.
	/// </summary>
	public interface IPositionsViewModel : IPortfolioItemViewModelBase
	{
		bool WaitingAndLoadingInProgress { [MethodImpl(MethodImplOptions.NoInlining)] set; }

		bool SelectionSwitchedOff { [MethodImpl(MethodImplOptions.NoInlining)] set; }
	}
}
