/*
 * Restarts every cached pool that supports restarting, either when run directly or as soon as an
 * action source is attached. Both entry points share ReloadPoolsAsync, which starts all restarts
 * and waits for them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.App.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services;
using SOLRIRO.Shared.Abstractions.Pools.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.App
{
    public class ReloadPoolsWhenReconnectedAction : GuardedAction, IReloadPoolsWhenReconnectedAction
    {
        private readonly IList<IPool> _cachedPools;

        public ReloadPoolsWhenReconnectedAction(IEnumerable<IPool> pools)
        {
            // ToList enumerates the pools once, so pools added to the source later are not
            // reloaded.
            _cachedPools = pools.ToList();
        }

        protected override bool ShouldNotifyAboutLongOperation => false;

        protected override Task Execute(System.Threading.CancellationToken cancellationToken = default) => ReloadPoolsAsync();

        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // The task is discarded, so attaching returns before the restarts finish.
            _ = ReloadPoolsAsync();
        }

        private async Task ReloadPoolsAsync()
        {
            // Pools that are not IRestartablePool are skipped; if there are none, the awaited task
            // completes at once.
            await Task.WhenAll(_cachedPools.OfType<IRestartablePool>().Select(p => p.Restart()));
        }
    }
}
