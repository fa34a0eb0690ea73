/*
 * Carries login input whose values can be set but read back only by deconstruction. Each property
 * has a private getter, and the Deconstruct overloads hand out two, three or four of them.
 */
using System.Diagnostics.CodeAnalysis;
using FenvaRex.Mobile.Core.Models;

namespace FenvaRex.Mobile.Core.Actions.Login.Parameters
{
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class LogInActionParameters
    {
        public string Username { private get; set; }
        public string Password { private get; set; }
        public string SessionId { private get; set; }
        public LogInActionParametersSource Source { private get; set; } = LogInActionParametersSource.User;
        public AppPage? RequestedPage { private get; set; } = default;
        public LoginType LoginType { private get; set; } = LoginType.Simple;

        /// <summary>
        /// Leaves SessionId null and keeps the default User source.
        /// </summary>
        public static LogInActionParameters User(string username, string password) =>
            new() { Username = username, Password = password };

        /// <summary>
        /// Leaves Password null, so a two-element deconstruction of these parameters yields a null
        /// password.
        /// </summary>
        public static LogInActionParameters LoginWithSession(string username, string sessionId) =>
            new() { Username = username, SessionId = sessionId, Source = LogInActionParametersSource.LoginWithSession };

        public void Deconstruct(out string username, out string password) =>
            (username, password) = (Username, Password);

        /// <summary>
        /// The element order is username, password, source, then session id.
        /// </summary>
        public void Deconstruct(out string username, out string password, out LogInActionParametersSource source, out string sessionId) =>
            (username, password, source, sessionId) = (Username, Password, Source, SessionId);

        public void Deconstruct(out string username, out string password, out LogInActionParametersSource source) =>
            (username, password, source) = (Username, Password, Source);
    }
}
