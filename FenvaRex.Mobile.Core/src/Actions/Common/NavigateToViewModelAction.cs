/*
 * Runs as a guarded action that opens the TNavigatingToViewModel screen with a parameter through
 * the MvvmCross navigation service. The service comes in through the constructor, while the
 * invocation origin is set as a property before execution and travels to the target inside a
 * bundle next to the parameter.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Builders;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Actions.Common
{
    /// <summary>
    /// Guarded action that opens a screen taking a parameter of type TParameter.
    /// </summary>
    public partial class NavigateToViewModelAction<TNavigatingToViewModel, TParameter>
        : GuardedAction<TParameter>, INavigateToViewModelAction<TNavigatingToViewModel, TParameter>
        where TNavigatingToViewModel : IViewModelBase, IMvxViewModel<TParameter>
        where TParameter : class
    {
        private readonly IMvxNavigationService _navigationService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateToViewModelAction(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Callers can only write this value; NavigateToViewModelCommandBuilder sets it when an
        /// origin is attached. If it is never set, the enum's default value goes into the bundle.
        /// </summary>
        public InvocationOrigin InvocationOrigin { private get; set; }

        /// <summary>
        /// A fresh bundle is built on every run, so it carries whatever origin is set at that
        /// moment.
        /// </summary>
        protected override Task Execute(TParameter parameter, CancellationToken cancellationToken = default) =>
            _navigationService.Navigate<TNavigatingToViewModel, TParameter>(
                parameter, new BundleBuilder().AddInvocationOrigin(InvocationOrigin).Build(), cancellationToken);
    }
}
