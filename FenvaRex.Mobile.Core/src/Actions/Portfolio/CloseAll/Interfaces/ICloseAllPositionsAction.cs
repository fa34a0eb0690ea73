using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll.Interfaces
{
    /// <summary>
    /// What callers of CloseAllPositionsAction use of it.
    /// </summary>
    public interface ICloseAllPositionsAction : IGuardedAction<IEnumerable<IPOBase>>
    {
    }
}
