namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// Outcome of a measured operation. Result is the default of T when nothing is set.
    /// </summary>
    public class Measurement<T>
    {
        private bool _isSuccessful;
        private T _result;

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
