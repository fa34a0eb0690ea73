/*
 * Turns an incoming deep link into a session-based login. It reads the username and sessionId
 * query values from the link. When both are non-empty, it passes them to the injected login action
 * as a LoginWithSession request. A null or empty link does nothing, and a link missing either
 * value is logged as an error instead.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.DeepLink.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.Actions.DeepLink;

public class DeepLinkHandlerAction : GuardedAction<string>, IDeepLinkHandlerAction
{
    private const string UserNameParameter = "username";
    private const string SessionIdParameter = "sessionId";

    private readonly ILogInAction _logInAction;

    private static readonly NLog.Logger AnotarLogger = NLog.LogManager.GetLogger(nameof(DeepLinkHandlerAction));

    public DeepLinkHandlerAction(ILogInAction logInAction)
    {
        _logInAction = logInAction.NotNull(nameof(logInAction));
    }

    protected override async Task Execute(
        string? parameter,
        CancellationToken cancellationToken = default)
    {
        if (!string.IsNullOrEmpty(parameter))
        {
            var myUri = new Uri(parameter);
            var query = HttpUtility.ParseQueryString(myUri.Query);

            var userName = query.Get(UserNameParameter);
            var sessionId = query.Get(SessionIdParameter);

            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(sessionId))
            {
                var logInActionParameters = new LogInActionParameters
                {
                    Source = LogInActionParametersSource.LoginWithSession,
                    Username = userName,
                    SessionId = sessionId,
                };

                // The login runs through its guarded entry point with the caller's token, and this
                // method awaits it.
                await _logInAction.ExecuteGuarded(logInActionParameters, cancellationToken);
            }
            else
            {
                // The username is written as is, but the session id is reduced to "missing" or
                // "present", so its value does not reach the log.
                var debugText = $"DeepLink login error: UserName:{userName}, sessionId:{(string.IsNullOrEmpty(sessionId) ? "missing" : "present")}";
                AnotarLogger.Error(debugText);
            }
        }
    }
}
