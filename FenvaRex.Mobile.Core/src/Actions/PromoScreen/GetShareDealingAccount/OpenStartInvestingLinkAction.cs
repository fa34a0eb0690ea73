/*
 * Opens the start-investing link for the share dealing promo screen by filling in
 * OpenWebLinkActionBase's translation key and link overrides. Unlike the read-more action, the
 * link also depends on the current user.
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
    public class OpenStartInvestingLinkAction : OpenWebLinkActionBase, IOpenStartInvestingLinkAction
    {
        private readonly IWebLinkRepository _webLinkRepository;
        private readonly IUserRepository _userRepository;

        public OpenStartInvestingLinkAction(IMvxNavigationService navigationService,
            ILocalizationProvider localizationProvider, IWebLinkRepository webLinkRepository, IUserRepository userRepository, ISecureBrowserService secureBrowserService)
            : base(navigationService, localizationProvider, secureBrowserService)
        {
            _webLinkRepository = webLinkRepository;
            _userRepository = userRepository;
        }
        
        protected override string TitleTranslationKey => "ViewMyAccount";

        /// <summary>
        /// The user is read from the repository on every call, so the link reflects the user held
        /// when the action runs rather than when it was constructed.
        /// </summary>
        protected override IWebLink GetWebLink() => 
            _webLinkRepository.GetStartInvestingLink(TitleTranslationKey, _userRepository.GetUser());
    }
}
