/*
 * Opens the live chat web link. It gives the web-link base action the "ChatTitle" title key and
 * fetches the live chat link from the web link repository under that key. Unlike the FAQ action,
 * it does not override OpenInSecureBrowser, so the base class decides how the link opens.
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

public class OpenLiveChatAction : OpenWebLinkActionBase, IOpenLiveChatAction
{
    private readonly IWebLinkRepository _webLinkRepository;

    public OpenLiveChatAction(
        IMvxNavigationService navigationService,
        IWebLinkRepository webLinkRepository,
        ILocalizationProvider localizationProvider,
        ISecureBrowserService secureBrowserService)
        : base(navigationService, localizationProvider, secureBrowserService)
    {
        // Construction fails with an ArgumentNullException, built through CiException, when the
        // repository is null.
        _webLinkRepository = webLinkRepository ?? throw CiException<ArgumentNullException>.WithParameterName(nameof(webLinkRepository));
    }

    protected override string TitleTranslationKey { get; } = "ChatTitle";

    protected override IWebLink GetWebLink()
        => _webLinkRepository.GetLiveChatLink(TitleTranslationKey);
}
