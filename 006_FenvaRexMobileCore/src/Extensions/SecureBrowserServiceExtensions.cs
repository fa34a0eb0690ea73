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
    }
}
