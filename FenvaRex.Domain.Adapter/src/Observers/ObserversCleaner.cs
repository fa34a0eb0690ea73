/*
 * Sweeps every registered cleanable observer whenever the streaming client raises
 * SubscriptionsCleaned, and also on a direct call to Clean. The handler is attached in the
 * constructor and never detached, so the streaming client's event keeps this cleaner reachable for
 * as long as the client lives.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Extensions;
using FenvaRex.Domain.Interfaces.Observers;
using System;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Observers
{
    public class ObserversCleaner : IObserversCleaner
    {
        private readonly IEnumerable<ICleanableObserver> _observers;

        [SourceTrace]
        public ObserversCleaner(IEnumerable<ICleanableObserver> observers, IStreamingClient streamingClient)
        {
            _observers = observers;
            streamingClient.SubscriptionsCleaned += StreamingClientOnSubscriptionsCleaned;
        }
        [SourceTrace]
        private void StreamingClientOnSubscriptionsCleaned(object sender, EventArgs e)
        {
            // Runs on whichever thread raises the event.
            Clean();
        }
        [SourceTrace]
        public void Clean()
        {
            // Observers are swept one after another; an exception from one stops the sweep for the
            // rest.
            _observers.ForEach(o => o.Clean());
        }
    }
}
