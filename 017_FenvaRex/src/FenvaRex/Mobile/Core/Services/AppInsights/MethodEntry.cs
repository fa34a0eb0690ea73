using System;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace FenvaRex.Mobile.Core.Services.AppInsights
{
    /// <summary>
    /// Timing record for one method run; the values are write-only and are set by whoever fills it.
    /// </summary>
    [ModularMonolithMigrationWorkaround("Will be moved to dedicated project")]
    public class MethodEntry
    {
        private string _entryId;
        private bool _isStartedOnMainThread;
        private bool _isFinishedOnMainThread;
        private string _methodName;
        /// <summary>
        /// Marks when the run began; Duration carries the measured length, both kept apart from the
        /// thread flags.
        /// </summary>
        private DateTime _startedTime;
        private double _duration;

        public string EntryId
        {
            set => _entryId = value;
        }

        public bool IsStartedOnMainThread
        {
            set => _isStartedOnMainThread = value;
        }

        public bool IsFinishedOnMainThread
        {
            set => _isFinishedOnMainThread = value;
        }

        public string MethodName
        {
            set => _methodName = value;
        }

        public DateTime StartedTime
        {
            set => _startedTime = value;
        }

        public double Duration
        {
            set => _duration = value;
        }
    }
}
