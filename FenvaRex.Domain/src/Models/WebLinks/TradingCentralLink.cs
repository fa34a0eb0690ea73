/*
 * Builds a link to a fixed base URI whose query holds a language, a UTC timestamp, the user id and
 * the user group. All four values are read once in the constructor. Url therefore returns the same
 * query on every read, and the timestamp is the time of construction, not of the read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Web;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Models.WebLinks
{
    /// <summary>
    /// Builds its URL from a fixed base URI and a prepared query collection, and does not use the
    /// link base generator.
    /// </summary>
    public class TradingCentralLink: WebLinkBase
    {
        /// <summary>
        /// Values for the user group parameter, chosen by whether the user is a demo user.
        /// </summary>
        private const string Live = "Live";
        private const string Demo = "Demo";
        private const string DefaultLang = "en";

        /// <summary>
        /// Fourteen digits from year to second with no separators, taken in UTC.
        /// </summary>
        private const string QueryDateTimeFormat = "yyyyMMddHHmmss";

        /// <summary>
        /// Keyed by the culture repository's id; an id with no entry gives DefaultLang.
        /// </summary>
        private static readonly Dictionary<int, string> LanguageMapping;
        private readonly Uri _baseUri;
        private readonly string _tradingCentralKey;
        private readonly IUserRepository _userRepository;
        private readonly ICulturesRepository _culturesRepository;
        private readonly NameValueCollection _queryParameters;

        static TradingCentralLink()
        {
            LanguageMapping = new Dictionary<int, string>();
        }

        public TradingCentralLink(string title, Uri baseUri, string tradingCentralKey, IUserRepository userRepository, ICulturesRepository culturesRepository)
            : base(title)
        {
            _baseUri = baseUri;
            _tradingCentralKey = tradingCentralKey;
            _userRepository = userRepository;
            _culturesRepository = culturesRepository;
            // Demo users get "Demo" and every other UserType gets "Live". The repositories are
            // called here, so they must be able to answer when the link is constructed.
            _queryParameters = new NameValueCollection
            {
                {WebLinksQueryParameters.TradingCentral.Language, LanguageMapping.TryGetValue(culturesRepository.CultureId, out var language) ? language : DefaultLang},
                {WebLinksQueryParameters.TradingCentral.DateTime, DateTime.UtcNow.ToString(QueryDateTimeFormat)},
                {WebLinksQueryParameters.TradingCentral.UserId, userRepository.GetLogonUserName()},
                {WebLinksQueryParameters.TradingCentral.UserGroupType, userRepository.GetUser().UserType == Domain.Enums.UserType.Demo ? Demo : Live}
            };
        }

        /// <summary>
        /// ToStringQueryParameters leaves out the '?', and UriBuilder supplies it when Query is
        /// set.
        /// </summary>
        public override string Url
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // UriBuilder replaces any query already on the base URI with the one built here.
                var builder = new UriBuilder(_baseUri)
                {
                    Query = ToStringQueryParameters(_queryParameters)
                };

                return builder.Uri.ToString();
            }
        }
    }
}
