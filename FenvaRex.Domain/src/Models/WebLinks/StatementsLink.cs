/*
 * Builds a statements link from the trading account code, session id, culture id, theme and user
 * name, then adds a mobile flag for any theme other than Default. The theme delegate is invoked
 * twice per Url read, once for the query and once for the suffix, so both reads must agree.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.WebLinks.Abstractions;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Models.WebLinks
{
    public class StatementsLink : AdvancedWebLinkBase
    {
        /// <summary>
        /// Starts with '&amp;' because it is appended after the query that the base Url has already
        /// built.
        /// </summary>
        private const string IsMobileSuffix = "&isMobile=true";
        private readonly IUserRepository _userRepository;
        private readonly ICulturesRepository _culturesRepository;
        private readonly Func<WebTheme> _webThemeFunc;

        public StatementsLink(string title, Func<string> linkBaseGenerator, IUserRepository userRepository, ICulturesRepository culturesRepository, Func<WebTheme> webThemeFunc)
            : base(title, linkBaseGenerator)
        {
            _userRepository = userRepository;
            _culturesRepository = culturesRepository;
            _webThemeFunc = webThemeFunc;
        }

        /// <summary>
        /// Example: with a base result of "B?x=1" and a non-default theme, the result is
        /// "B?x=1&amp;isMobile=true". The suffix is appended raw and is not passed through the
        /// encoder.
        /// </summary>
        public override string Url
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Url + (_webThemeFunc.Invoke() == WebTheme.Default ? string.Empty : IsMobileSuffix); }
        }

        protected override Dictionary<string, string> QueryParametersWithValues
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The theme is sent as its enum name through ToString.
                return new Dictionary<string, string>
                {
                    {WebLinksQueryParameters.Statements.TradingAccountCode, _userRepository.CurrentTradingAccountCode},
                    {WebLinksQueryParameters.Statements.SessionId, _userRepository.GetAuthenticationCookieId()},
                    {WebLinksQueryParameters.Statements.CultureId, _culturesRepository.CultureId.ToString()},
                    {WebLinksQueryParameters.Statements.Theme, _webThemeFunc.Invoke().ToString()},
                    {WebLinksQueryParameters.Statements.Username, _userRepository.GetLogonUserName()}
                };
            }
        }
    }
}
