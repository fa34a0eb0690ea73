using FenvaRex.Domain.Models.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Interfaces.Plugins
{
    public interface IDomainAuthenticationPlugin
    {
        /// <summary>
        /// Logs in with credentials and returns the authentication details; the token lets the
        /// caller cancel the attempt.
        /// </summary>
        Task<IAuthenticationDetails> Authenticate(string username, string password, CancellationToken cancellationToken = default);

        /// <summary>
        /// Resumes an existing session by its id, without a password.
        /// </summary>
        Task AuthenticateWithSession(string username, string sessionId);

        /// <summary>
        /// The result reports whether the logout succeeded.
        /// </summary>
        Task<bool> Logout(string username);

        /// <summary>
        /// The roles of the signed-in user.
        /// </summary>
        IUserRoles GetRoles(string username, string sessionId);

        /// <summary>
        /// Reuses a live session and returns the client account it establishes.
        /// </summary>
        int? ReuseSessionAndEstablishClientAccount(string username, string sessionId);
    }
}
