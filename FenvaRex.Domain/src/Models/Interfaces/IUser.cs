/*
 * Describes the logged-in user: credentials and session, authentication state, current client and
 * trading accounts, restrictions and roles. It also declares the calls to authenticate, log out
 * and refresh roles. Several per-role flags are obsolete in favour of Roles. Two default members
 * give the log-on's own account and every account it reaches, and an implementer may override
 * either.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Models.Enums;
    using System.Threading;
    using System.Threading.Tasks;

    public interface IUser
    {
        string Username { get; }        
        string Password { get; }
        string SessionId { get; }        
        bool IsAuthenticated { get; }
        bool IsLoggedFromSessionId { get; }

        IAccountInformation CurrentTradingAccount { get; }
        System.Collections.Generic.IList<IAccountInformation> TradingAccountsForCurrentlySelectedClientAccount { get; }

        IUserAccountInformation AccountInformation { get; }
        IUserAccountInformation LoggedInAccountInformation { get; set; }

        [System.Obsolete("Use Roles property instead")]
        bool IsNfaUser { get; }

        [System.Obsolete("Instead of get value here, use Roles property. Getter will be removed in the future.")]
        bool IsMetaTraderUser { get; set; }
        UserType UserType { get; }
        [System.Obsolete("Use Roles property instead")]
        bool IsDMAUser { get; }
        bool IsLinkedAccount { get; }        
        int CurrentClientAccountId { get; }
        string TokenForCurrentClientAccountId { get; }
        string CurrentLogonUserName { get; }
        IRestrictions CurrentRestrictions { get; }

        [System.Obsolete("Use Roles property instead")]
        bool IsCashEquityUser { get; }
        bool IsNewStructureAccount { get; }
        IUserRoles Roles { get; }

        Task<IAuthenticationDetails> Authenticate(CancellationToken cancellationToken = default);

        Task<bool> Logout();

        void RefreshRoles();

        int GetTradingAccountId(AccountType accountType);

        int? GetCurrentAccountOperatorId();

        /// <summary>
        /// The client account the log-on opened: the one the user is on before any switch.
        /// </summary>
        IUserAccountInformation DefaultAccount => AccountInformation;

        /// <summary>
        /// Every client account the log-on reaches: its own, then the ones linked to it.
        /// </summary>
        Task<IPagedResult<IUserAccountInformation>> GetAllAccounts()
        {
            // DefaultAccount is AccountInformation unless overridden; when it is null, the result
            // is an empty list, not an error.
            var own = DefaultAccount;
            var accounts = own == null ? new IUserAccountInformation[0] : new[] { own };
            // Runs synchronously and returns an already completed task. The own account comes
            // first, then its linked accounts in their list order. Example: own account A linked
            // to B and C gives A, B, C; if the linked list is null, it gives A alone.
            return Task.FromResult<IPagedResult<IUserAccountInformation>>(new PagedResult<IUserAccountInformation>(
                System.Linq.Enumerable.Concat(accounts, own?.LinkedClientAccounts ?? new IUserAccountInformation[0])));
        }
    }
}
