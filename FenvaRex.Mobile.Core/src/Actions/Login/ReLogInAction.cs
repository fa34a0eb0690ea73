/*
 * Repeats a login for the user held in the user repository. It does nothing if cancellation is
 * already requested or no user is stored. Otherwise it builds login parameters and runs the
 * injected login action through its guarded entry point with the same token.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Login;

public class ReLogInAction : GuardedAction
{
    private readonly ILogInAction _logInAction;
    private readonly IUserRepository _userRepository;
    private readonly UserPasswordHolder _userPasswordHolder;

    public ReLogInAction(
        ILogInAction logInAction,
        IUserRepository userRepository,
        UserPasswordHolder userPasswordHolder)
    {
        _logInAction = logInAction;
        _userRepository = userRepository;
        _userPasswordHolder = userPasswordHolder;
    }

    protected override Task Execute(CancellationToken cancellationToken = default)
    {
        if (cancellationToken.IsCancellationRequested)
        {
            return Task.CompletedTask;
        }

        if (!_userRepository.TryGetUser(out var user))
        {
            return Task.CompletedTask;
        }

        var password = _userPasswordHolder.GetSecurePassword();
        // A user who logged in from a session id is logged in again with the stored session id.
        // Any other user gets the stored username plus the password read from the shared
        // UserPasswordHolder.
        var logInActionParameters = user.IsLoggedFromSessionId
            ? LogInActionParameters.LoginWithSession(user.Username, user.SessionId)
            : LogInActionParameters.User(user.Username, password);
        return _logInAction.ExecuteGuarded(logInActionParameters, cancellationToken);
    }
}
