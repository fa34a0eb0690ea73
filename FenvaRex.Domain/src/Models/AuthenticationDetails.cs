/*
 * Carries the result of a login as a read-only snapshot. The constructor sets the user name,
 * session, flags and two-factor data once, and the properties only read them back. A shared Empty
 * instance can stand in where there is no login result, so callers can hold an
 * IAuthenticationDetails instead of null.
 */
namespace FenvaRex.Domain.Models
{
    using System.Collections.Generic;

    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;

    public class AuthenticationDetails : IAuthenticationDetails
    {
        /// <summary>
        /// All callers share this one instance, and its type has only getters with no setters, so
        /// nobody can change what it returns.
        /// </summary>
        public static readonly IAuthenticationDetails Empty = new EmptyAuthenticationDetails();

        private readonly string username;
        private readonly bool isLoggedIn;
        private readonly string session;
        private readonly bool passwordChangeRequired;
        private readonly bool allowedAccountOperator;
        private readonly bool isTwoFactorAuthenticationEnabled;
        private readonly string twoFactorAuthenticationToken;
        private readonly IList<ITwoFactorAuthenticationMethod> twoFactorAuthenticationMethods;

        /// <summary>
        /// The method list is stored by reference, not copied, so any later change made through the
        /// caller's list also shows through TwoFactorAuthenticationMethods.
        /// </summary>
        public AuthenticationDetails(
            string username,
            bool isLoggedIn,
            string session,
            bool passwordChangeRequired,
            bool allowedAccountOperator,
            bool isTwoFactorAuthenticationEnabled,
            string twoFactorAuthenticationToken,
            IList<ITwoFactorAuthenticationMethod> twoFactorAuthenticationMethods)
        {
            this.username = username;
            this.isLoggedIn = isLoggedIn;
            this.session = session;
            this.passwordChangeRequired = passwordChangeRequired;
            this.allowedAccountOperator = allowedAccountOperator;
            this.isTwoFactorAuthenticationEnabled = isTwoFactorAuthenticationEnabled;
            this.twoFactorAuthenticationToken = twoFactorAuthenticationToken;
            this.twoFactorAuthenticationMethods = twoFactorAuthenticationMethods;
        }

        public string Username => username;

        public bool IsLoggedIn => isLoggedIn;

        public string Session => session;

        public bool PasswordChangeRequired => passwordChangeRequired;

        public bool AllowedAccountOperator => allowedAccountOperator;

        public bool IsTwoFactorAuthenticationEnabled => isTwoFactorAuthenticationEnabled;

        public string TwoFactorAuthenticationToken => twoFactorAuthenticationToken;

        public IList<ITwoFactorAuthenticationMethod> TwoFactorAuthenticationMethods => twoFactorAuthenticationMethods;

        /// <summary>
        /// Every property returns its type's default value: null for the user name, session, token
        /// and method list, false for each flag, and the default UserType. Code that reads
        /// TwoFactorAuthenticationMethods from Empty must therefore allow for null.
        /// </summary>
        private class EmptyAuthenticationDetails : IAuthenticationDetails
        {
            public string Username { get; }

            public bool IsLoggedIn { get; }

            public UserType UserType { get; }

            public string Session { get; }

            public bool PasswordChangeRequired { get; }

            public bool AllowedAccountOperator { get; }

            public bool IsTwoFactorAuthenticationEnabled { get; }

            public string TwoFactorAuthenticationToken { get; }

            public IList<ITwoFactorAuthenticationMethod> TwoFactorAuthenticationMethods { get; }
        }
    }
}
