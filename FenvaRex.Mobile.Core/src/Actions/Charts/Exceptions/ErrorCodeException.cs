using System;

namespace FenvaRex.Mobile.Core.Actions.Charts.Exceptions
{
    /// <summary>
    /// An action refused before it ran, with the code of the reason.
    /// </summary>
    public class ErrorCodeException : Exception
    {
        public const string NoDataContext = "NoDataContext";

        public ErrorCodeException(string errorCode) : base(errorCode)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; }
    }
}
