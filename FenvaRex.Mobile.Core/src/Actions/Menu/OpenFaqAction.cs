/*
 * Opens the support and FAQ web link. It gives the web-link base action the "SupportAndFAQ" title
 * key and fetches the help-and-support link from the web link repository under that key. It asks
 * for the link to open in the secure browser. The navigation, localization and secure browser
 * services are passed straight to the base constructor.
 */
using System;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.FenvaRex.Common.Exceptions;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Actions.Menu;

public class OpenFaqAction : OpenWebLinkActionBase, IOpenFaqAction
{
    private readonly IWebLinkRepository _webLinkRepository;

    public OpenFaqAction(
        IMvxNavigationService navigationService,
        IWebLinkRepository webLinkRepository,
        ILocalizationProvider localizationProvider,
        ISecureBrowserService secureBrowserService)
        : base(navigationService, localizationProvider, secureBrowserService)
    {
        // A null repository fails here, at construction, with an ArgumentNullException built by
        // CiException and naming the parameter.
        _webLinkRepository = webLinkRepository ?? throw CiException<ArgumentNullException>.WithParameterName(nameof(webLinkRepository));
    }

    protected override string TitleTranslationKey { get; } = "SupportAndFAQ";
    public override bool OpenInSecureBrowser => true;
    protected override IWebLink GetWebLink()
        => _webLinkRepository.GetHelpAndSupportLink(TitleTranslationKey);
}
