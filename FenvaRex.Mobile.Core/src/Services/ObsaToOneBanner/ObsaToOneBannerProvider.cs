/*
 * Builds the presentation objects for a promotional banner and a promotional screen from
 * server-provided items, and returns null whenever the stored data is missing or incomplete. On
 * the banner path, a client preference keeps a dismissed banner hidden, and the banner's close
 * handler writes that preference. On the screen path, every text and button field is validated,
 * the call-to-action URL is filled with current session and account values, and an ordered list of
 * screen items is assembled whose links open in the secure browser.
 */
using FenvaRex.Mobile.Core.Enums.GetShareDealingAccount;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.ObsaToOne;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;
using FenvaRex.Mobile.Core.Services.Themes;
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Extensions;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Services.ObsaToOneBanner
{
    public class ObsaToOneBannerProvider : IObsaToOneBannerProvider
    {
        /// <summary>
        /// Each button is stored as a two-element string array, with the title at index 0 and the
        /// URL at index 1. ValidButtonData requires exactly that length before either index is
        /// read.
        /// </summary>
        private const int ButtonTitleIdx = 0;
        private const int ButtonUrlIdx = 1;
        private const int ButtonInfoLength = 2;

        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly ISecureBrowserService _secureBrowserService;
        private readonly ICredentialsHolderReadOnly _credentialsHolder;
        private readonly IUserRepository _userRepository;

        public ObsaToOneBannerProvider(
            IInterestingItemsRepository interestingItemsRepository,
            IClientPreferencesRepository clientPreferencesRepository,
            ISecureBrowserService secureBrowserService,
            ICredentialsHolderReadOnly credentialsHolder,
            IUserRepository userRepository)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _clientPreferencesRepository = clientPreferencesRepository;
            _secureBrowserService = secureBrowserService;
            _credentialsHolder = credentialsHolder;
            _userRepository = userRepository;
        }

        public async Task<MenuObsaToOneBannerPO> GetBannerPO(Func<Task> onClick, Action onClose)
        {
            var bannerData = _interestingItemsRepository.GetItem<ObsaToOneBannerData>("GetObsaToOneBanner");

            if (!BannerDataValid(bannerData))
            {
                return null;
            }

            // A missing preference and a null value both become false through GetValueOrDefault,
            // so the banner shows unless the flag was saved as true.
            var isBannerDismissed = (await _clientPreferencesRepository.Get<bool?>("SX_ONE_BANNER_DISMISSED"))?.Value;

            if (isBannerDismissed.GetValueOrDefault())
            {
                return null;
            }

            return new MenuObsaToOneBannerPO(onClick, async () =>
                {
                    // The caller's onClose runs before the dismissal is persisted, so the UI
                    // reacts even while the save is still pending.
                    onClose.Invoke();
                    await _clientPreferencesRepository.Save("SX_ONE_BANNER_DISMISSED", true);
                },
                bannerData.Title,
                bannerData.Text);
        }

        public ObsaToOnePromoScreenPO GetPromoScreenPO()
        {
            var data = _interestingItemsRepository.GetItem<ObsaToOnePromoScreenData>("ObsaToOneSplashScreen");

            if (!PromoScreenDataValid(data))
            {
                return null;
            }

            // Only the call-to-action URL is filled with session values; the read-more URL in
            // ParsePromoScreenItems is opened as stored.
            var populatedLinkUrl = GetPopulatedLink(data.CTAButton[ButtonUrlIdx]);

            return new ObsaToOnePromoScreenPO(data.ScreenHeader, ParsePromoScreenItems(data), data.CTAButton[ButtonTitleIdx], GetOpenInSecureBrowserCommand(populatedLinkUrl));
        }

        private string GetPopulatedLink(string url)
        {
            IUser user = _userRepository.GetUser();

            // The URL is a composite format string: {0} becomes the session id, {1} the trading
            // account code and {2} the username. A template like "…?s={0}&u={2}" gets the session
            // id and username substituted, and any placeholder index above 2 makes string.Format
            // throw.
            return string.Format(url, _credentialsHolder.CurrentSessionId, user.CurrentTradingAccount.TradingAccountCode, user.Username);
        }

        private bool BannerDataValid([NotNullWhen(true)] ObsaToOneBannerData bannerData)
        {
            return bannerData is not null
                && !bannerData.Title.IsNullOrWhiteSpace()
                && !bannerData.Text.IsNullOrWhiteSpace();
        }

        private IList<IPOBase> ParsePromoScreenItems(ObsaToOnePromoScreenData data)
        {
            // Items are added in a fixed order: the information header, one bullet per point, the
            // read-more link, then the disclaimer. HTML tags are stripped from the information and
            // disclaimer texts only.
            var listItems = new List<IPOBase>();

            var infoSectionHeader = new SectionHeaderPO(PromoScreenSection.ObsaToOne, "", "", data.InformationText.WithoutHtmlTags());

            // The Select is lazy and runs when AddRange enumerates it, looking up the check-mark
            // colour in the theme repository once per bullet.
            var bulletItems = data.BulletPoints.Select((bulletItem) => new BulletItemPO(PromoScreenSection.ObsaToOne, bulletItem, ThemeRepositoryLocator.Repository["promoScreenObsaToOneCheckMarkColor"]));

            var readMoreItem = new ReadMorePO(PromoScreenSection.ObsaToOne, data.ReadMoreLink[ButtonTitleIdx], GetOpenInSecureBrowserCommand(data.ReadMoreLink[ButtonUrlIdx]), "Leave_App");

            var disclaimerItem = new DisclaimerItemPO(PromoScreenSection.ObsaToOne, data.DisclaimerText.WithoutHtmlTags());

            listItems.Add(infoSectionHeader);
            listItems.AddRange(bulletItems);
            listItems.Add(readMoreItem);
            listItems.Add(disclaimerItem);

            return listItems;
        }

        private bool PromoScreenDataValid([NotNullWhen(true)] ObsaToOnePromoScreenData data)
        {
            // Every field that GetPromoScreenPO and ParsePromoScreenItems read is checked here, so
            // those methods can index the button arrays and enumerate bullets without further
            // checks. An empty bullet array or any blank bullet rejects the whole screen.
            return data is not null
                && !data.ScreenHeader.IsNullOrWhiteSpace()
                && !data.DisclaimerText.IsNullOrWhiteSpace()
                && !data.InformationText.IsNullOrWhiteSpace()
                && ValidButtonData(data.CTAButton)
                && ValidButtonData(data.ReadMoreLink)
                && data.BulletPoints?.Length > 0
                && data.BulletPoints.All((p) => !p.IsNullOrWhiteSpace());
        }

        private bool ValidButtonData(string[] data)
        {
            return data is not null
                && data.Length.Equals(ButtonInfoLength)
                && !data[ButtonTitleIdx].IsNullOrWhiteSpace()
                && !data[ButtonUrlIdx].IsNullOrWhiteSpace();
        }

        private IMvxAsyncCommand GetOpenInSecureBrowserCommand(string url)
        {
            // OpenUrl is called synchronously and a completed task is returned. The URL is
            // captured when the command is created, not when it runs.
            return new MvxAsyncCommand(() => { _secureBrowserService.OpenUrl(url); return Task.CompletedTask; });
        }
    }
}
