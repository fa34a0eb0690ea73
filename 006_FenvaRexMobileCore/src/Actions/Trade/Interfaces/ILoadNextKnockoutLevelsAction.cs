using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of LoadNextKnockoutLevelsAction use of it.
    /// </summary>
    public interface ILoadNextKnockoutLevelsAction : IGuardedResultAction<ILoadNextKnockoutLevelsActionParam, IEnumerable<IKnockoutLevelPO>>
    {
    }
}
