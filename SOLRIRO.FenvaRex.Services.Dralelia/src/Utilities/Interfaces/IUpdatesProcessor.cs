using System;
using System.Timers;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces
{
    /// <summary>
    /// Raises the updates processing cycles that listeners hook to deliver their kept updates.
    /// </summary>
    public interface IUpdatesProcessor
    {
        event ElapsedEventHandler UpdatesProcessingCycle;

        TimeSpan UpdatesProcessingInterval { set; }

        void Start();

        void Stop();
    }
}
