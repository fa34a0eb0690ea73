/*
 * Runs as a guarded action that first returns the navigation stack to its root and then opens a
 * screen with a parameter. Unlike NavigateToViewModelAction, it passes no bundle, so no invocation
 * origin reaches the target screen.
 */
using MvvmCross.Presenters.Hints;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Presenters;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Actions.Common
{
    /// <summary>
    /// Guarded action that, by its name, clears the navigation stack back to the root before
    /// opening a screen that takes a parameter.
    /// </summary>
    public class PopToRootAndNavigateToViewModelAction<TNavigatingToViewModel, TParameter>
        : GuardedAction<TParameter>, IPopToRootAndNavigateToViewModelAction<TNavigatingToViewModel, TParameter>
        where TNavigatingToViewModel : IViewModelBase, IMvxViewModel<TParameter>
        where TParameter : class
    {
        private readonly IMvxNavigationService _navigationService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PopToRootAndNavigateToViewModelAction(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// The two steps run one after the other, never in parallel.
        /// </summary>
        protected override async Task Execute(TParameter parameter, CancellationToken cancellationToken = default)
        {
            // The pop is awaited first so the new screen is pushed onto the cleared stack and is
            // not removed by the pop itself.
            await _navigationService.ChangePresentation(new MvxPopToRootPresentationHint(), cancellationToken);
            // This uses the same token as the pop; if it is cancelled after the pop has finished,
            // nothing restores the popped screens.
            await _navigationService.Navigate<TNavigatingToViewModel, TParameter>(parameter, cancellationToken: cancellationToken);
        }
    }
}
