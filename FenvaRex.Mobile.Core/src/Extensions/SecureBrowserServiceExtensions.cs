namespace SOLRIRO.Shared.Abstractions.Services
{
    /// <summary>
    /// Opens a page in the secure browser.
    /// </summary>
    public static class SecureBrowserServiceExtensions
    {
        /// <summary>
        /// Opens the url; the browser takes no options beside it.
        /// </summary>
        public static void NavigateTo(this ISecureBrowserService browserService, string url, object options) => browserService.OpenUrl(url);

        /// <summary>
        /// Opens the url; the page itself sends the user on to the return address when it is done.
        /// </summary>
        public static void OpenLink(this ISecureBrowserService browserService, string url, string returnUrl) => browserService.OpenUrl(url);
    }
}
