/*
 * A data record for one tracked method run. It holds the run's identity, the threads it started
 * and finished on, its timing and the device and app it ran in. Every member is a plain read-write
 * property with no validation, so callers fill in whichever fields they need.
 */
using System;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace FenvaRex.Mobile.Core.Services.AppInsights
{
    [ModularMonolithMigrationWorkaround("Will be moved to dedicated project")]
    public class MethodEntry
    {
        private string _entryId;
        /// <summary>
        /// Start and finish are kept as two separate flags, so a run that begins on the main thread
        /// and ends on another thread is recorded as such.
        /// </summary>
        private bool _isStartedOnMainThread;
        private bool _isFinishedOnMainThread;
        private string _methodName;
        /// <summary>
        /// Together with Duration or Elapsed, this marks when the run began. The DateTime kind is
        /// whatever the caller supplies.
        /// </summary>
        private DateTime _startedTime;
        private double _duration;

        public string EntryId
        {
            get => _entryId;
            set => _entryId = value;
        }

        public bool IsStartedOnMainThread
        {
            get => _isStartedOnMainThread;
            set => _isStartedOnMainThread = value;
        }

        public bool IsFinishedOnMainThread
        {
            get => _isFinishedOnMainThread;
            set => _isFinishedOnMainThread = value;
        }

        public string MethodName
        {
            get => _methodName;
            set => _methodName = value;
        }

        public DateTime StartedTime
        {
            get => _startedTime;
            set => _startedTime = value;
        }

        public double Duration
        {
            get => _duration;
            set => _duration = value;
        }
    
        /// <summary>
        /// Who ran the method (the tracked object's unique name).
        /// </summary>
        public string SenderUniqueName { get; set; }

        /// <summary>
        /// Wall-clock time the run took.
        /// </summary>
        public TimeSpan Elapsed { get; set; }

        /// <summary>
        /// This and the other device fields are stored as plain strings exactly as the caller
        /// passes them.
        /// </summary>
        public string DeviceModel { get; set; }

        public string DevicePlatform { get; set; }

        /// <summary>
        /// App version the entry was recorded with.
        /// </summary>
        public string Version { get; set; }

        public string OsVersion { get; set; }
    }
}
