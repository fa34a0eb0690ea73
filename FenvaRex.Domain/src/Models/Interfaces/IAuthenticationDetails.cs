using FenvaRex.Domain.Interfaces;
using System.Collections.Generic;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Outcome of a login attempt. Session is only meaningful when IsLoggedIn is true.
    /// </summary>
    public interface IAuthenticationDetails
    {
        /// <summary>
        /// The username which has been authenticated
        /// </summary>
        string Username { get; }

        /// <summary>
        /// Indicates whether the user is logged in
        /// </summary>
        bool IsLoggedIn { get; }

        /// <summary>
        /// If the user is logged in then this will contained the session id needed for authentication with the API
        /// </summary>
        string Session { get; }

        /// <summary>
        /// The user must change their password
        /// </summary>
        bool PasswordChangeRequired { get; }

        /// <summary>
        /// Whether this login may act as an account operator.
        /// </summary>
        bool AllowedAccountOperator { get; }

        /// <summary>
        /// When true, the login is not complete until a second factor is verified.
        /// </summary>
        bool IsTwoFactorAuthenticationEnabled { get; }

        /// <summary>
        /// Token carried into the second-factor step of the login.
        /// </summary>
        string TwoFactorAuthenticationToken { get; }

        /// <summary>
        /// The second-factor methods the user may choose from.
        /// </summary>
        IList<ITwoFactorAuthenticationMethod> TwoFactorAuthenticationMethods { get; }
    }
}
