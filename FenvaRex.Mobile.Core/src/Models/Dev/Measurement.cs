using System;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// Outcome of a measured operation. Result is the default of T when nothing is set.
    /// </summary>
    public class Measurement<T>
    {
        private bool _isSuccessful;
        private T _result;

        public Measurement()
        {
        }

        /// <summary>
        /// A step that marks its outcome by a duration: TimeSpan.MaxValue stands for a failed step.
        /// </summary>
        public Measurement(TimeSpan timeElapsed, T result)
        {
            _isSuccessful = timeElapsed != TimeSpan.MaxValue;
            _result = result;
        }

        /// <summary>
        /// A step that timed itself: successful, with its result (the step's own run is what the
        /// diagnostic shows as its time).
        /// </summary>
        public Measurement(T result, TimeSpan timeElapsed)
        {
            _isSuccessful = true;
            _result = result;
        }

        public bool IsSuccessful
        {
            get => _isSuccessful;
            set => _isSuccessful = value;
        }

        public T Result
        {
            get => _result;
            set => _result = value;
        }

        /// <summary>
        /// A step's plain result is a successful measurement of it.
        /// </summary>
        public static implicit operator Measurement<T>(T result) => new Measurement<T> { IsSuccessful = true, Result = result };
    }
}
