/*
 * Supplies the crypto-enabling link to the base web link action. The constructor passes
 * navigation, localization and the secure browser service to the base and keeps the web link
 * repository. GetWebLink asks that repository for the link.
 */
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
	public partial class OpenCryptoTradingAccountAction
	{
		private readonly IWebLinkRepository _webLinkRepository;

		public OpenCryptoTradingAccountAction(IMvxNavigationService navigationService, ILocalizationProvider localizationProvider,
			IWebLinkRepository webLinkRepository, ISecureBrowserService secureBrowserService)
			: base(navigationService, localizationProvider, secureBrowserService)
		{
			_webLinkRepository = webLinkRepository;
		}

		protected override string TitleTranslationKey => "EnableCrypto";

		/// <summary>
		/// The title translation key is passed to the repository, so changing TitleTranslationKey
		/// also changes this lookup.
		/// </summary>
		protected override IWebLink GetWebLink() => _webLinkRepository.GetEnableCryptoLink(TitleTranslationKey);
	}
}
