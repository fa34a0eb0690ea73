using System;

namespace FenvaRex.Mobile.Core.Exceptions
{
    /// <summary>
    /// A call failed because the device has no usable network connection; callers retry later.
    /// </summary>
    public class NetworkConnectionException : Exception
    {
        public NetworkConnectionException()
        {
        }

        public NetworkConnectionException(string message)
            : base(message)
        {
        }

        public NetworkConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
