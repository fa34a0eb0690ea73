/*
 * Runs the platform web authentication flow for the given URI and returns the properties of the
 * callback result. The callback URI is built from AppLinksConstants.CallbackDataScheme, an
 * ephemeral browser session is requested, and ShouldRunOnBackgroundThread is overridden to false.
 */
using FenvaRex.Mobile.Core.Actions.Base;
using Microsoft.Maui.Authentication;
using SOLRIRO.Shared.Abstractions.Actions.Interfaces;
using SOLRIRO.Shared.Infrastructure.Configuration;

namespace FenvaRex.Mobile.Core.Actions.Common;

public class OpenWebAuthenticatorAction : GuardedResultAction<Uri, IReadOnlyDictionary<string, string>>, IOpenWebAuthenticatorAction
{
    private readonly IWebAuthenticator _webAuthenticator;
    
    protected override bool ShouldRunOnBackgroundThread => false;

    public OpenWebAuthenticatorAction(IWebAuthenticator webAuthenticator)
    {
        _webAuthenticator = webAuthenticator;
    }
    
    protected override async Task<IReadOnlyDictionary<string, string>> Execute(Uri parameter, CancellationToken cancellationToken = default)
    {
        try
        {
            var webAuthenticatorResult = await _webAuthenticator.AuthenticateAsync(new WebAuthenticatorOptions { Url = parameter, CallbackUrl = new Uri(AppLinksConstants.CallbackDataScheme + "://"), PrefersEphemeralWebBrowserSession = true });
            return webAuthenticatorResult.Properties;
        }
        catch (TaskCanceledException)
        {
            return new Dictionary<string, string>();
        }
        finally
        {
            // The 100 ms pause runs after success, after cancellation and after any other
            // exception. A TaskCanceledException yields an empty dictionary, while other
            // exceptions propagate once the pause ends.
            await Task.Delay(100);
        }
    }
}
