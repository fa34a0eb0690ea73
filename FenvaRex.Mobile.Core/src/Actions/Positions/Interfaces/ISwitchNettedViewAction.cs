/*
 * Contract for the guarded action that toggles a positions view model between netted aggregate
 * rows and single position rows.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions.Interfaces
{
	public interface ISwitchNettedViewAction : IGuardedDataContextAction<IPositionsViewModel, IList<IPositionsAggregatePO>>
	{
	}
}
