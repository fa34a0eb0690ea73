/*
 * Holds a session id, username and page key that can be assigned through write-only properties but
 * not read back through them.
 */
namespace FenvaRex.Mobile.Core.Models.JavaScriptEventPayloads
{
    public class LoginWithSessionEventPayload
    {
        private string _sessionId;
        private string _username;
        private AppPage _pageKey;

        public string SessionId { set => _sessionId = value; }

        public string Username { set => _username = value; }

        public AppPage PageKey { set => _pageKey = value; }
    }
}
