/*
 * Command builder that closes its attached view model. When the command runs, ExecuteCommandAction
 * hands DataContext to the navigation service's Close, inside the base class's guarded execution.
 * The navigation service comes in through the constructor.
 */
using System.Threading.Tasks;
using System.Threading;
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Commands.Common
{
    public class CloseViewModelCommandBuilder<TViewModel> :
        AsyncGuardedDataContextCommandBuilder<TViewModel>,
        ICloseViewModelCommandBuilder<TViewModel>
        where TViewModel : IViewModelBase, IMvxViewModel
    {
        protected readonly IExtendedMvxNavigationService NavigationService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CloseViewModelCommandBuilder(
            IExtendedMvxNavigationService navigationService)
            : base()
        {
            NavigationService = navigationService;
        }

        /// <summary>
        /// Kept true, so closing is bracketed by the busy start and stop messages.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken)
        {
            // The data context must be attached first; otherwise null is passed to Close.
            await NavigationService.Close(DataContext);
        }
    }
}
