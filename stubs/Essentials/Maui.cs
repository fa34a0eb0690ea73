// Stand-in for Microsoft.Maui clipboard and web authenticator contracts.
namespace Microsoft.Maui.ApplicationModel.DataTransfer
{
    /// <summary>An in-memory clipboard.</summary>
    public static class Clipboard
    {
        /// <summary>
        /// MAUI reads the clipboard back through GetTextAsync; here the text is a plain property.
        /// </summary>
        public static string Text { get; private set; }

        public static Task SetTextAsync(string text)
        {
            Text = text;
            return Task.CompletedTask;
        }
    }
}

namespace Microsoft.Maui.Authentication
{
    public class WebAuthenticatorOptions
    {
        public Uri Url { get; set; }
        public Uri CallbackUrl { get; set; }
        public bool PrefersEphemeralWebBrowserSession { get; set; }
    }

    public class WebAuthenticatorResult
    {
        public Dictionary<string, string> Properties { get; } = new();
    }

    public interface IWebAuthenticator
    {
        Task<WebAuthenticatorResult> AuthenticateAsync(WebAuthenticatorOptions webAuthenticatorOptions);
    }
}
