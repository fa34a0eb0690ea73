using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Holds the signed-in user and the trading account code chosen for that user.
    /// </summary>
    public interface IUserRepository
    {
        string CurrentTradingAccountCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string CurrentAccountGroupName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsCurrentUserAuthenticated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Separate from IsCurrentUserAuthenticated because a user can be set either from a
        /// password or from a session id.
        /// </summary>
        bool IsCurrentUserAuthenticatedFromSessionId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool AreLinkedAccountsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The signed-in user's personal email; empty when there is none.
        /// </summary>
        string Email { get; }

        bool BiometricEnabled { get; set; }

        /// <summary>
        /// The signed-in user's account, with the trading type the settings are laid out for.
        /// </summary>
        Models.ActiveAccount ActiveAccount { get; }

        /// <summary>
        /// Whether the account operator of the current trading account requires two-factor authentication.
        /// </summary>
        Task<bool> GetIsSecurity2FARequiredAsync(System.Threading.CancellationToken cancellationToken);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IUser SetCurrentUser(string username, string password);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IUser SetCurrentUserFromSessionId(string username, string sessionId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IUser GetUser();

        /// <summary>
        /// Makes the signed-in user again on its session, so its account information and roles are
        /// read anew.
        /// </summary>
        System.Threading.Tasks.Task RefreshUser();

        /// <summary>
        /// The signed-in user, awaited by callers that read it asynchronously.
        /// </summary>
        System.Threading.Tasks.Task<IUser> Get() => System.Threading.Tasks.Task.FromResult(GetUser());

        /// <summary>
        /// Non-throwing counterpart of GetUser; check the result before reading user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool TryGetUser(out IUser user);

        /// <summary>
        /// Sign-out should call this so that the authentication flags reflect the cleared user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearUser();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetLogonUserName();

        [MethodImpl(MethodImplOptions.NoInlining)]
        FenvaRex.Domain.Models.Enums.AccountSegregationLevel GetClientAccountSegregationLevel();

        /// <summary>
        /// Comma-separated NFT ids of the user; blank when there are none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetNftIds();

        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetClientAccountId();

        /// <summary>
        /// The settings of the account the app works on.
        /// </summary>
        UserAppSettings AppSettings => new UserAppSettings(GetClientAccountId());

        /// <summary>
        /// The session id sent as the authentication cookie.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetAuthenticationCookieId();

        /// <summary>
        /// The signed-in user whose details are refreshed; null when no user is signed in.
        /// </summary>
        IUser CurrentUserDetails { get; }

        /// <summary>
        /// Keeps the given user, its details refreshed, as the signed-in user.
        /// </summary>
        void UpdateUser(IUser user);

        /// <summary>
        /// Reloads the signed-in user's bet rewards; true when they changed.
        /// </summary>
        System.Threading.Tasks.Task<bool> UpdateBetRewards();
    }
}
