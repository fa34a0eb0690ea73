/*
 * Puts the System.Timers.Timer members AutoReset, Enabled, Interval, Elapsed, Disposed, Start,
 * Stop and Dispose behind an interface, plus a Restart that the timer class itself lacks.
 */
using System;
using System.Timers;

namespace SOLRIRO.Shared.Abstractions.Timers
{
    public interface ITimerWrapper
    {
        bool AutoReset { get; set; }
        bool Enabled { get; set; }

        /// <summary>
        /// In milliseconds, as on System.Timers.Timer.
        /// </summary>
        double Interval { get; set; }
        
        event ElapsedEventHandler Elapsed;
        
        event EventHandler Disposed;

        void Start();

        void Stop();

        void Restart();

        void Dispose();
    }
}
