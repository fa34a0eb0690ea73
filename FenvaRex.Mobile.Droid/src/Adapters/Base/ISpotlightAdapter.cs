/*
 * Lets an adapter receive a spotlight orchestrator and report, through a callback, whether the
 * spotlight has finished.
 */
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using System;

namespace FenvaRex.Mobile.Droid.Adapters.Base
{
    public interface ISpotlightAdapter
    {
        SpotlightOrchestratorBase SpotlightOrchestrator { set; }
        Func<bool> IsSpotlightFinishedFunc { get; }
    }
}
