/*
 * Opens the read-more web link for the share dealing promo screen by filling in the two overrides
 * OpenWebLinkActionBase declares: a translation key and the link itself.
 */
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PromoScreen.GetShareDealingAccount.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Actions.PromoScreen.GetShareDealingAccount
{
    public class OpenReadMoreLinkAction : OpenWebLinkActionBase, IOpenReadMoreLinkAction
    {
        private readonly IWebLinkRepository _webLinkRepository;

        public OpenReadMoreLinkAction(IMvxNavigationService navigationService,
            ILocalizationProvider localizationProvider, IWebLinkRepository webLinkRepository, ISecureBrowserService secureBrowserService)
            : base(navigationService, localizationProvider, secureBrowserService)
        {
            _webLinkRepository = webLinkRepository;
        }

        protected override string TitleTranslationKey => "FenvaRex";

        /// <summary>
        /// The same "FenvaRex" key is handed to the repository, so the link is built with the key
        /// this action reports as its title.
        /// </summary>
        protected override IWebLink GetWebLink() => 
            _webLinkRepository.GetReadMoreLink(TitleTranslationKey);
    }
}
