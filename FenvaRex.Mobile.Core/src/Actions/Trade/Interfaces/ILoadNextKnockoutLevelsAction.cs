using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of LoadNextKnockoutLevelsAction use of it.
    /// </summary>
    public interface ILoadNextKnockoutLevelsAction : IGuardedResultAction<ILoadNextKnockoutLevelsActionParam, IEnumerable<IKnockoutLevelPO>>
    {
        /// <summary>
        /// The page the parameter asks for; the list it pages through is kept for the next call.
        /// </summary>
        Task<IEnumerable<IKnockoutLevelPO>> ExecuteAsync(ILoadNextKnockoutLevelsActionParam parameter);

        /// <summary>
        /// The page below the last level handed out; nothing before a list was paged.
        /// </summary>
        Task<IEnumerable<IKnockoutLevelPO>> ExecuteAsync(CancellationToken cancellationToken);
    }
}
