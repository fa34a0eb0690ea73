/*
 * Contract for the guarded action that rebuilds a positions view model's rows from a given list of
 * netted aggregate rows.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions.Interfaces
{
	public interface IReplacePositionsWithNewSourceAction : IGuardedDataContextAction<IPositionsViewModel, IList<IPositionsAggregatePO>>
	{
	}
}
