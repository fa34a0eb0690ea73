using MvvmCross.Commands;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using SOLRIRO.Shared.Abstractions.Services;
namespace FenvaRex.Mobile.Core.Common.Menu;

/// <summary>
/// Represents menu item that can navigate to common secure web view.
/// </summary>
public class NavigationToSecureWebViewMenuItem : MenuItemPO
{
    private readonly ISecureBrowserService _secureBrowserService;

    /// <summary>
    /// Initializes a new instance of the <see cref="NavigationToSecureWebViewMenuItem"/> class.
    /// </summary>
    /// <param name="secureBrowserService">Service that provide navigation into app secure web browser.</param>
    /// <param name="url">Url for secure web browser. </param>
    /// <param name="text">Displayed text in the menu item.</param>
    /// <param name="mainIconPath">Path to the icon that will be displayed at the left side of the menu item.</param>
    public NavigationToSecureWebViewMenuItem(
        ISecureBrowserService secureBrowserService,
        string url,
        string text,
        string mainIconPath = "")
    {
        MainIconPath = mainIconPath;
        Text = text;
        _secureBrowserService = secureBrowserService;
        // Url is fixed at construction and cannot be changed afterwards, so each item always opens
        // the same page.
        Url = url;
        // The browser call is synchronous, so the async command completes at once; the command
        // does not wait for the browser to close.
        ActionCommand = new MvxAsyncCommand(() =>
        {
            OpenSecureWebBrowser();

            return Task.CompletedTask;
        });
    }

    /// <summary>
    /// Url for secure web browser.
    /// </summary>
    public string Url { get; }

    private void OpenSecureWebBrowser()
    {
        _secureBrowserService.OpenUrl(Url);
    }
}
