/*
 * Mutable store for the current session id, username, password, passkey and the three base URLs,
 * readable through ICredentialsHolderReadOnly and writable through ICredentialsHolder. Session id
 * and username change only through SetCurrentSessionId and SetCurrentUsername. The other values
 * are plain auto-properties. No setter raises CredentialsChanged. A caller that changes values
 * must call RaiseCredentialsChanged afterwards so that subscribers see the update.
 */
using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common
{
    public class CredentialsHolder : ICredentialsHolder
    {
        public event EventHandler CredentialsChanged;

        public void RaiseCredentialsChanged()
        {
            // With no subscribers the null-conditional makes this a no-op; subscribers receive
            // this holder as sender and no event data.
            CredentialsChanged?.Invoke(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCurrentSessionId(string sessionId)
        {
            CurrentSessionId = sessionId;
        }

        public string CurrentSessionId
        {
            get { return _currentSessionId; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                _currentSessionId = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCurrentUsername(string username)
        {
            CurrentUsername = username;
        }

        public string CurrentUsername
        {
            get { return _currentUsername; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                _currentUsername = value;
            }
        }

        public string CurrentPassword { get; set; }

        public string CurrentPasskey { get; set; }

        public string ApiUrl { get; set; }

        public string TradingUrl { get; set; }

        public string StreamingUrl { get; set; }

        private string _currentSessionId;
        private string _currentUsername;
    }
}
