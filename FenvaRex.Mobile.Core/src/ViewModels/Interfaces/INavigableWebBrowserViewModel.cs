namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// A web browser view model that can be navigated to with web browser prepare params.
    /// </summary>
    public interface INavigableWebBrowserViewModel : IWebBrowserViewModel
    {
    }
}
