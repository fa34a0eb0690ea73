using System.Linq;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
	public abstract partial class PositionDetailsViewModelBase<TParam> where TParam : IPositionDetailsParamBase
	{
		private IPositionsAggregatePO _positionsAggregatePO;

		/// <summary>
		/// The row the screen was opened from, when it came as a presentation object.
		/// </summary>
		public IPositionsAggregatePO PositionsAggregatePO
		{
			get => _positionsAggregatePO;
			set => SetProperty(ref _positionsAggregatePO, value);
		}

		public IPositionPO FirstPositionPO => PositionsAggregatePO?.Positions.FirstOrDefault();
	}
}
