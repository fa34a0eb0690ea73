namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    using MvvmCross.ViewModels;

    /// <summary>
    ///    A web browser view model prepared with a <typeparamref name="TParameter" />.
    /// </summary>
    public interface IWebBrowserViewModel<TParameter> : IWebBrowserViewModel, IMvxViewModel<TParameter>
    {
    }
}
