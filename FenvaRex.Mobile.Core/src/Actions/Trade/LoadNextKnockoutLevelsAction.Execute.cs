/*
 * Pages through knockout levels and remembers where it stopped. Both public entry points go
 * through LoadAsync, which runs the guarded action and then records the parameter and the last
 * level returned. The cancellation-only ExecuteAsync builds its next request from those two
 * fields, so a call with a parameter must come first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public partial class LoadNextKnockoutLevelsAction
    {
        private ILoadNextKnockoutLevelsActionParam _lastParameter;
        private IKnockoutLevelPO _lastLevel;

        /// <summary>
        /// Does not go through LoadAsync, so a run started from the base guarded path leaves the
        /// paging fields unchanged.
        /// </summary>
        protected override Task<IEnumerable<IKnockoutLevelPO>> Execute(ILoadNextKnockoutLevelsActionParam parameter, CancellationToken cancellationToken = default) =>
            GuardedActionCoreAsync(parameter);

        public Task<IEnumerable<IKnockoutLevelPO>> ExecuteAsync(ILoadNextKnockoutLevelsActionParam parameter) =>
            LoadAsync(parameter, CancellationToken.None);

        private async Task<IEnumerable<IKnockoutLevelPO>> LoadAsync(ILoadNextKnockoutLevelsActionParam parameter, CancellationToken cancellationToken)
        {
            var levels = (await ExecuteGuarded(parameter, cancellationToken))?.ToList();
            _lastParameter = parameter;
            // An empty or null page keeps the previous last level, so the next call starts from
            // the same point again.
            _lastLevel = levels?.LastOrDefault() ?? _lastLevel;
            return levels ?? Enumerable.Empty<IKnockoutLevelPO>();
        }

        public Task<IEnumerable<IKnockoutLevelPO>> ExecuteAsync(CancellationToken cancellationToken)
        {
            if (_lastParameter == null || _lastLevel == null)
            {
                return Task.FromResult(Enumerable.Empty<IKnockoutLevelPO>());
            }

            // Keeps the same market and level list and uses the level last handed out as the new
            // starting point.
            return LoadAsync(new LoadNextKnockoutLevelsActionParam(_lastParameter.Market, _lastParameter.Levels, _lastLevel), cancellationToken);
        }
    }
}
