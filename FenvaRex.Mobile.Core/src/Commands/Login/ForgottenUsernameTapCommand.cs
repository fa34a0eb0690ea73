/*
 * Command behind the forgotten-username tap on login. It can run only when the brand supplies a
 * recovery link. It tags that link with a UTM medium query value and opens it in the in-app web
 * browser under a localised title.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Login.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;
using SOLRIRO.Shared.Abstractions.Constants;
using SOLRIRO.Shared.Abstractions.Extensions;

namespace FenvaRex.Mobile.Core.Commands.Login;

public class ForgottenUsernameTapCommand : AsyncGuardedCommandBuilder, IForgottenUsernameTapCommand
{
    private readonly IBrandInfoProvider _brandInfoProvider;
    private readonly IMvxNavigationService _navigationService;
    private readonly ILocalizationProvider _localizationProvider;

    /// <summary>
    /// Filled lazily by GetLink. A null from the brand provider is not cached, so the provider is
    /// asked again on the next call, while an empty string is cached and keeps CanExecute false.
    /// </summary>
    private string _forgotUsernameLink;

    public ForgottenUsernameTapCommand(IBrandInfoProvider brandInfoProvider, IMvxNavigationService navigationService,
        ILocalizationProvider localizationProvider)
    {
        _brandInfoProvider = brandInfoProvider;
        _navigationService = navigationService;
        _localizationProvider = localizationProvider;
    }

    protected override bool CanExecute() => base.CanExecute() && !string.IsNullOrEmpty(GetLink());

    protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
    {
        // The link is not re-checked here; CanExecute is what excludes a null or empty link.
        var link = GetLink();

        link = link.AddQueryValues([AppUrlQueryConstants.UtmMedium]);
        
        var parameters = new WebBrowserPrepareParams
        {
            Title = _localizationProvider["RecoverYourUsername"],
            Url = link,
        };

        return _navigationService.Navigate<WebBrowserViewModel, IWebBrowserPrepareParams>(parameters,
            InvocationOrigin, cancellationToken);
    }

    private string GetLink() => _forgotUsernameLink ??= _brandInfoProvider.GetForgottenUsernameLink();
}
