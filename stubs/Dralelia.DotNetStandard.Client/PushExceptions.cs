// Stand-in for the streaming client library Dralelia.DotNetStandard.Client (not served by any registry).
using System;

namespace Dralelia.DotNetStandard.Client
{
    /// <summary>The server refused a request; carries its error code and message.</summary>
    public class PushServerException : Exception
    {
        private readonly int? _errorCode;

        public PushServerException(int? errorCode, string message) : base(message)
        {
            _errorCode = errorCode;
        }

        public int? GetErrorCode() => _errorCode;

        public string GetServerErrorMessage() => Message;
    }

    /// <summary>The connection to the server failed or broke.</summary>
    public class PushConnException : Exception
    {
        public PushConnException(string message, Exception inner = null) : base(message, inner)
        {
        }

        public string GetRawMessage() => Message;
    }
}
