/*
 * Contract for the guarded action that turns a long position key into a one-position aggregate
 * row.
 */
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions.Interfaces
{
	public interface IWaitForPositionUpdateAction : IGuardedResultAction<long, IPositionsAggregatePO>
	{
	}
}
