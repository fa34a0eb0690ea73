/*
 * Web browser navigation parameters that add a token and a post URL, both read-only after
 * construction.
 */
namespace FenvaRex.Mobile.Core.NavigationParams;

public class SecureMessagesWebBrowserPrepareParams : WebBrowserPrepareParams
{
    public SecureMessagesWebBrowserPrepareParams(string token, string postUrl)
    {
        Token = token;
        PostUrl = postUrl;
    }

    public string Token { get; }
    public string PostUrl { get; }
}
