using System.Runtime.CompilerServices;

using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Settings
{
    /// <summary>
    /// FenvaRex Dralelia Streaming Service Settings
    /// </summary>
    public class StreamingSettings : IStreamingSettings
    {
        #region Private Readonly Fields

        /// <summary>
        /// Dralelia Server URL (private readonly field)
        /// </summary>
        private readonly string _serverUrl;

        /// <summary>
        /// Dralelia Server Streaming Username (private readonly field)
        /// </summary>
        private readonly string _username;

        /// <summary>
        /// Dralelia Server Streaming Session ID (private readonly field)
        /// </summary>
        private readonly string _sessionId;

        /// <summary>
        /// Dralelia Server Streaming Adapter (private readonly field)
        /// </summary>
        private readonly string _adapter;

        #endregion

        #region Public Properties

        /// <summary>
        /// Dralelia Server URL
        /// </summary>
        public string ServerUrl { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._serverUrl; } }

        /// <summary>
        /// Dralelia Server Streaming Username
        /// </summary>
        public string Username { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._username; } }

        /// <summary>
        /// Dralelia Server Streaming Session ID
        /// </summary>
        public string SessionId { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._sessionId; } }

        /// <summary>
        /// Dralelia Server Streaming Adapter (if specified)
        /// </summary>
        public string Adapter { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._adapter; } }

        #endregion

        /// <summary>
        /// FenvaRex Dralelia Streaming Service Settings Constructor
        /// </summary>
        /// <param name="serverUrl">
        /// Dralelia Server URL
        /// <para>
        /// Possible values:
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// Demo: https://push.fenvarex.com
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// Production: https://webpush.fenvarex.com
        /// </description>
        /// </item>
        /// </list>
        /// </para>
        /// </param>
        /// <param name="username">
        /// Dralelia Server Streaming Username
        /// </param>
        /// <param name="sessionId">
        /// Dralelia Server Streaming Session ID
        /// </param>
        /// <param name="adapter">
        /// Dralelia Server Streaming Adapter
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StreamingSettings(string serverUrl, string username, string sessionId, string adapter)
        {
            // Values are stored as given, without null or format checks; an empty or null argument
            // only surfaces when the settings are used to connect.
            this._serverUrl = serverUrl;
            this._username = username;
            this._sessionId = sessionId;
            // Adapter may be left null when no specific adapter is needed, per the property's own
            // remark.
            this._adapter = adapter;
        }

        /// <summary>
        /// A copy of the given settings.
        /// </summary>
        public StreamingSettings(IStreamingSettings streamingSettings)
            : this(streamingSettings.ServerUrl, streamingSettings.Username, streamingSettings.SessionId, streamingSettings.Adapter)
        {
        }
    }
}
