using System;
using System.Runtime.CompilerServices;
using NLog;

using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Utilities
{
    /// <summary>
    /// Used to perform updates processing ticks
    /// </summary>
    public class UpdatesProcessor : IUpdatesProcessor
    {
        #region Public Constants

        /// <summary>
        /// Default updates processing interval, measured in milliseconds
        /// </summary>
        public const int DefaultUpdatesProcessingIntervalInMilliseconds = 250;

        #endregion

        #region Public Fields

        /// <summary>
        /// Shared updates processor instance
        /// </summary>
        public static readonly IUpdatesProcessor Processor;

        #endregion

        #region Private Readonly Fields

        /// <summary>
        /// Internal <see cref="System.Timers.Timer"/> instance, which raises the updates processing cycles
        /// </summary>
        private readonly System.Timers.Timer _updateProcessingTimer;

        #endregion

        #region Public Events

        /// <summary>
        /// Updates processing cycle event; occurs in specified time interval
        /// </summary>
        public event System.Timers.ElapsedEventHandler UpdatesProcessingCycle
        {
            // Handlers are attached straight to the timer's Elapsed event, so they run on thread
            // pool threads and can overlap when a handler runs longer than the interval.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this._updateProcessingTimer.Elapsed += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this._updateProcessingTimer.Elapsed -= value; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Updates processing interval, measured in <see cref="TimeSpan"/>
        /// </summary>
        public TimeSpan UpdatesProcessingInterval
        {
            // System.Timers.Timer throws an ArgumentException when the interval is zero or
            // negative, so a zero TimeSpan is rejected; for example 0.5 seconds becomes 500
            // milliseconds.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._updateProcessingTimer.Interval = value.TotalMilliseconds; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Static constructor (shared updates processor instance initialization)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static UpdatesProcessor()
        {
            // Runs once, on first access to any static member of the class; all users of Processor
            // share this one timer and its event subscribers.
            Processor = new UpdatesProcessor();
        }

        /// <summary>
        /// Separate instances own their own timers, independent of the shared Processor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdatesProcessor()
        {
            // The timer is created with Enabled false and AutoReset true, so no cycle is raised
            // until it is started, and once started it keeps firing every interval.
            this._updateProcessingTimer = new System.Timers.Timer(DefaultUpdatesProcessingIntervalInMilliseconds);
        }

        #endregion

        #region Public Methods

        public void Start() => this._updateProcessingTimer.Start();

        public void Stop() => this._updateProcessingTimer.Stop();

        #endregion
    }
}
