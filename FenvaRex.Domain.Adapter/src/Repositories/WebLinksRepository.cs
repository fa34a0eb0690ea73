/*
 * Turns configured interesting items into web link objects built by the links factory. Each list
 * method looks up three fixed item keys. It drops those the factory says it cannot build and
 * builds a link from each one left, using the caller's keys. The single-link methods read one item
 * and give it to the factory in one of two ways. Either they pass the value as read now, or they
 * pass a delegate that reads the item again when invoked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// Registered as a single shared instance; the flag's meaning is not visible here, so keep it
    /// as is when changing registration.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class WebLinksRepository : IWebLinkRepository
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IConfigService _configService;
        private readonly IWebLinksFactory _webLinksFactory;
        
        /// <summary>
        /// All three dependencies are stored as given, without null checks.
        /// </summary>
        public WebLinksRepository(IInterestingItemsRepository interestingItemsRepository, IConfigService configService, IWebLinksFactory webLinksFactory)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _configService = configService;
            _webLinksFactory = webLinksFactory;
        }

        /// <summary>
        /// The result keeps the array order, One, Two, Three, minus any item rejected by
        /// CanCreateAutochartist. If all three are rejected, the list is empty, not null.
        /// </summary>
        public IReadOnlyList<IWebLink> GetAutochartistLinks(string broker36Key, string broker87Key) =>
            new[] { InterestingItems.AutochartistOne, InterestingItems.AutochartistTwo, InterestingItems.AutochartistThree }
                .Select(_interestingItemsRepository.GetItemFromCiDictionaryFormat)
                .Where(_webLinksFactory.CanCreateAutochartist)
                .Select(linkData => _webLinksFactory.CreateAutochartistLink(linkData, broker36Key, broker87Key))
                .ToList();

        /// <summary>
        /// Works like the Autochartist list, but uses the general CanCreateLinkFromLinkData filter
        /// and passes one key to each link.
        /// </summary>
        public IReadOnlyList<IWebLink> GetTradingCentralLinks(string tradingCentralKey) =>
            new[] { InterestingItems.TradingCentralTechnicalInsights, InterestingItems.TradingCentralMarketBuzz, InterestingItems.TradingCentralAnalystViews }
                .Select(_interestingItemsRepository.GetItemFromCiDictionaryFormat)
                .Where(_webLinksFactory.CanCreateLinkFromLinkData)
                .Select(linkData => _webLinksFactory.CreateTradingCentralLink(linkData, tradingCentralKey))
                .ToList();

        /// <summary>
        /// No link when the statements page is not configured.
        /// </summary>
        public bool TryGetStatementsLink(string title, Func<WebTheme> webTheme, out IWebLink link)
        {
            // The item is read once to decide, and a null or empty value gives a null link and
            // false. The factory instead gets a delegate that reads the item again each time it is
            // invoked.
            link = string.IsNullOrEmpty(_interestingItemsRepository.GetItem(InterestingItems.StatementsLink))
                ? null
                : _webLinksFactory.CreateStatementsLink(title, () => _interestingItemsRepository.GetItem(InterestingItems.StatementsLink), webTheme);
            return link != null;
        }

        /// <summary>
        /// The item is read once and passed as is, with no empty check, unlike the statements link.
        /// </summary>
        public IWebLink GetHelpAndSupportLink(string title) =>
            _webLinksFactory.CreateSimpleLink(title, _interestingItemsRepository.GetItem(InterestingItems.HelpAndSupport));

        public IWebLink GetLiveChatLink(string title) =>
            _webLinksFactory.CreateSimpleLink(title, _interestingItemsRepository.GetItem(InterestingItems.MobileChatURL));

        /// <summary>
        /// Passes a delegate rather than the value, so the item is read only when the factory
        /// invokes it.
        /// </summary>
        public IWebLink GetEnableCryptoLink(string title) =>
            _webLinksFactory.CreateEnableCryptoLink(title, () => _interestingItemsRepository.GetItem(InterestingItems.MobileMyAccountEnableCrypto));

        public IWebLink GetReadMoreLink(string title) =>
            _webLinksFactory.CreateSimpleLink(title, _interestingItemsRepository.GetItem(InterestingItems.SharesReadMoreLink));

        public IWebLink GetStartInvestingLink(string title, IUser user) =>
            _webLinksFactory.CreateSimpleLink(title, _interestingItemsRepository.GetItem(InterestingItems.SharesStartInvestingLink));
    }
}
