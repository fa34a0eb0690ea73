/*
 * Checks raw link data and builds web link objects: Autochartist, Trading Central, statements,
 * simple and enable-crypto links. Link data is a dictionary whose link and title entries are read
 * by fixed keys. The Autochartist and Trading Central creators index that dictionary directly and
 * throw on a missing key. Callers must therefore check with CanCreateAutochartist or
 * CanCreateLinkFromLinkData first. The user and culture repositories are passed on to links that
 * need user or language details.
 */
namespace FenvaRex.Domain.Factories
{
    #region

    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Models.Enums;
    using FenvaRex.Domain.Models.WebLinks;
    using FenvaRex.Domain.Models.WebLinks.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Repositories.Interfaces;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    #endregion

    public class WebLinksFactory : IWebLinksFactory
    {
        /// <summary>
        /// These keys name the link and title entries read for each web link. Changing them breaks
        /// the lookup of those entries.
        /// </summary>
        private const string LinkKey = "link";

        private const string TitleKey = "title";

        private readonly ICulturesRepository _culturesRepository;

        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Takes the user and culture repositories, so links can vary by user and language.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebLinksFactory(IUserRepository userRepository, ICulturesRepository culturesRepository)
        {
            _userRepository = userRepository;
            _culturesRepository = culturesRepository;
        }

        /// <summary>
        /// The data check runs first and short-circuits, so the user repository is not asked when
        /// the data is invalid.
        /// </summary>
        public bool CanCreateAutochartist(Dictionary<string, string> linkData) => CanCreateLinkFromLinkData(linkData) && _userRepository.IsCurrentUserAuthenticated;

        /// <summary>
        /// Null data, a missing or non-absolute link, or a missing, empty or whitespace title all
        /// give false. For example, a link of "/charts" with title "Charts" gives false, because
        /// the link is relative.
        /// </summary>
        public bool CanCreateLinkFromLinkData(Dictionary<string, string> linkData) =>
            linkData != null
            && linkData.TryGetValue(LinkKey, out var link) && Uri.IsWellFormedUriString(link, UriKind.Absolute)
            && linkData.TryGetValue(TitleKey, out var title) && !string.IsNullOrWhiteSpace(title);

        /// <summary>
        /// Fx-segregated clients take the broker 36 key, every other level the broker 87 key.
        /// </summary>
        public IWebLink CreateAutochartistLink(Dictionary<string, string> linkData, string broker36Key, string broker87Key) =>
            new AutochartistLink(linkData[TitleKey], () => linkData[LinkKey], (int)_userRepository.GetUser().UserType,
                _userRepository.GetClientAccountSegregationLevel() == AccountSegregationLevel.Fx ? broker36Key : broker87Key, _userRepository);

        /// <summary>
        /// new Uri throws on a link that is not a valid absolute URI, so this relies on the data
        /// having passed CanCreateLinkFromLinkData.
        /// </summary>
        public IWebLink CreateTradingCentralLink(Dictionary<string, string> linkData, string tradingCentralKey) =>
            new TradingCentralLink(linkData[TitleKey], new Uri(linkData[LinkKey]), tradingCentralKey, _userRepository, _culturesRepository);

        /// <summary>
        /// The base link and the theme are passed as functions, not values, so no value is read
        /// when the link is created.
        /// </summary>
        public IWebLink CreateStatementsLink(string title, Func<string> statementsBaseLink, Func<WebTheme> webTheme) =>
            new StatementsLink(title, statementsBaseLink, _userRepository, _culturesRepository, webTheme);

        /// <summary>
        /// Nothing is validated here: the title and url are passed as given.
        /// </summary>
        public IWebLink CreateSimpleLink(string title, string url) => new SimpleLink(title, url);

        public IWebLink CreateEnableCryptoLink(string title, Func<string> enableCryptoBaseLink) =>
            new EnableCryptoLink(title, enableCryptoBaseLink, _userRepository);
    }
}
