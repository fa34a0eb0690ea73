using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The presenter's stacks of shown view models (a platform's presenter has one per tab or window).
    /// </summary>
    public interface INavigationStacksProvider
    {
        IEnumerable<IEnumerable<object>> NavigationStacks { get; }
    }

    public static class NavigationStacksExtensions
    {
        extension(IMvxNavigationService navigationService)
        {
            /// <summary>
            /// The view models on the presenter's stacks; none when no presenter tells its stacks.
            /// </summary>
            public IEnumerable<IEnumerable<object>> NavigationStacks =>
                Mvx.IoCProvider.CanResolve<INavigationStacksProvider>() ? Mvx.IoCProvider.Resolve<INavigationStacksProvider>().NavigationStacks : [];

            /// <summary>
            /// Closes what is shown down to the root and opens the first page of the signed-in app, the shell.
            /// </summary>
            public async Task ShowFirstPage()
            {
                await navigationService.ChangePresentation(new MvxPopToRootPresentationHint());
                await navigationService.Navigate<ShellViewModel>();
            }
        }
    }
}
