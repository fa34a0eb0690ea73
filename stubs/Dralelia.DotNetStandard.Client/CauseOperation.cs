// Stand-in for the streaming client library Dralelia.DotNetStandard.Client (not served by any registry).
namespace Dralelia.DotNetStandard.Client
{
    /// <summary>Causes passed to IConnectionListener.OnEnd.</summary>
    public static class CauseOperation
    {
        /// <summary>The client closed the session itself.</summary>
        public const int ClientClose = 0;
        /// <summary>The server or the network hung up the stream.</summary>
        public const int Hangup = 1;

        public static bool HangupFlag(int cause) => (cause & Hangup) != 0;
    }
}
