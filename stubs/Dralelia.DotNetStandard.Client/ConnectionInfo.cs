// Stand-in for the streaming client library Dralelia.DotNetStandard.Client (not served by any registry).
namespace Dralelia.DotNetStandard.Client
{
    /// <summary>Where and as whom the client connects.</summary>
    public class ConnectionInfo
    {
        public string PushServerUrl { get; set; }
        public string Adapter { get; set; }
        public string User { get; set; }
        public string Password { get; set; }

        /// <summary>The host the server reported when the session started.</summary>
        public string ServerHostName { get; internal set; }
    }
}
