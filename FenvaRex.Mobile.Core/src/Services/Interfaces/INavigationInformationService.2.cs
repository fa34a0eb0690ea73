/*
 * Async queries about the current page: its name, view-model type and view-model instance.
 */
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface INavigationInformationService
    {
        Task<string> GetCurrentPageName();
        Task<Type> GetCurrentPageViewModelType();
        Task<IMvxViewModel> GetCurrentPageViewModel();
    }
}
