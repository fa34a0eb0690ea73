/*
 * Adds an invocation origin to MvvmCross navigation calls. Each Navigate overload mirrors one
 * IMvxNavigationService.Navigate overload and builds a presentation bundle through the private
 * Bundle helper. It passes that bundle on with the view model, parameter and token it was given,
 * and returns the navigation service's task as it is. The overloads fall into four groups by how
 * the target is named: a view model instance, a Type, a string path or a type argument, each with
 * and without a parameter and a result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using SOLRIRO.FenvaRex.Common;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.Implementations.Interfaces;
using FenvaRex.Mobile.Core.Factories.BuilderFactories.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.Implementations
{
    /// <summary>
    /// Must be registered by hand in the container, as the attribute marks.
    /// </summary>
    [ManualIoCRegistration]
    public class NavigationServiceExtensionsService : INavigationServiceExtensionsService
    {
        /// <summary>
        /// Kept for building navigation bundles, and set only through the constructor.
        /// </summary>
        private readonly IBundleBuilderFactory _bundleBuilderFactory;

        /// <summary>
        /// The factory is asked for a new builder on every navigation, so no bundle is shared
        /// between two calls.
        /// </summary>
        public NavigationServiceExtensionsService(IBundleBuilderFactory bundleBuilderFactory)
        {
            _bundleBuilderFactory = bundleBuilderFactory;
        }

        /// <summary>
        /// For example, Navigate(nav, vm, InvocationOrigin.WithIntention) builds a bundle holding
        /// WithIntention and calls nav.Navigate(vm, bundle, token); leaving the token out passes
        /// default, which can never be cancelled.
        /// </summary>
        public Task<bool> Navigate(IMvxNavigationService navigationService, IMvxViewModel viewModel, InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default) =>
            navigationService.Navigate(viewModel, Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// The parameter goes to the navigation service untouched, and only the bundle is added
        /// here.
        /// </summary>
        public Task<bool> Navigate<TParameter>(IMvxNavigationService navigationService, IMvxViewModel<TParameter> viewModel, TParameter param,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) =>
            navigationService.Navigate(viewModel, param, Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// For view models that hand back a result; the task comes straight from the navigation
        /// service, so what it yields when navigation ends is decided there.
        /// </summary>
        public Task<TResult> Navigate<TResult>(IMvxNavigationService navigationService, IMvxViewModelResult<TResult> viewModel,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class =>
            navigationService.Navigate(viewModel, Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// Combines a parameter with a result and passes them in the order view model, parameter,
        /// bundle, token.
        /// </summary>
        public Task<TResult> Navigate<TParameter, TResult>(IMvxNavigationService navigationService, IMvxViewModel<TParameter, TResult> viewModel,
            TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class =>
            navigationService.Navigate(viewModel, param, Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// The Type is not checked here, so a type that is not a view model fails only inside the
        /// navigation service.
        /// </summary>
        public Task<bool> Navigate(IMvxNavigationService navigationService, Type viewModelType,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) =>
            navigationService.Navigate(viewModelType, Bundle(invocationOrigin), cancellationToken);

        public Task<bool> Navigate<TParameter>(IMvxNavigationService navigationService, Type viewModelType, TParameter param,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) =>
            navigationService.Navigate(viewModelType, param, Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// The result type cannot be inferred from a Type argument, so it is passed explicitly to
        /// the navigation service.
        /// </summary>
        public Task<TResult> Navigate<TResult>(IMvxNavigationService navigationService, Type viewModelType,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class =>
            navigationService.Navigate<TResult>(viewModelType, Bundle(invocationOrigin), cancellationToken);

        public Task<TResult> Navigate<TParameter, TResult>(IMvxNavigationService navigationService, Type viewModelType,
            TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class =>
            navigationService.Navigate<TParameter, TResult>(viewModelType, param, Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// The path is passed on unchanged, and how it maps to a view model is up to the navigation
        /// service.
        /// </summary>
        public Task<bool> Navigate(IMvxNavigationService navigationService, string path, InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default) =>
            navigationService.Navigate(path, Bundle(invocationOrigin), cancellationToken);

        public Task<bool> Navigate<TParameter>(IMvxNavigationService navigationService, string path, TParameter param,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) =>
            navigationService.Navigate(path, param, Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// As with the Type overloads, TResult is given explicitly because a path carries no result
        /// type.
        /// </summary>
        public Task<TResult> Navigate<TResult>(IMvxNavigationService navigationService, string path,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class =>
            navigationService.Navigate<TResult>(path, Bundle(invocationOrigin), cancellationToken);

        public Task<TResult> Navigate<TParameter, TResult>(IMvxNavigationService navigationService, string path,
            TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class =>
            navigationService.Navigate<TParameter, TResult>(path, param, Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// Here the target exists only as a type argument, and the bundle is the sole argument
        /// besides the token.
        /// </summary>
        public Task<bool> Navigate<TViewModel>(IMvxNavigationService navigationService, InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel =>
            navigationService.Navigate<TViewModel>(Bundle(invocationOrigin), cancellationToken);

        public Task<bool> Navigate<TViewModel, TParameter>(IMvxNavigationService navigationService, TParameter param,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter> =>
            navigationService.Navigate<TViewModel, TParameter>(param, Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// Both TViewModel and TResult must be given by the caller, since neither appears among the
        /// arguments.
        /// </summary>
        public Task<TResult> Navigate<TViewModel, TResult>(IMvxNavigationService navigationService,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult>
            where TResult : class =>
            navigationService.Navigate<TViewModel, TResult>(Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// All three type arguments must be given, because C# does not infer some of them while
        /// taking others, even though TParameter appears in param.
        /// </summary>
        public Task<TResult> Navigate<TViewModel, TParameter, TResult>(IMvxNavigationService navigationService, TParameter param,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
            where TResult : class =>
            navigationService.Navigate<TViewModel, TParameter, TResult>(param, Bundle(invocationOrigin), cancellationToken);

        /// <summary>
        /// The presentation bundle that tells the navigated screen how it was opened.
        /// </summary>
        private IMvxBundle Bundle(InvocationOrigin invocationOrigin) =>
            _bundleBuilderFactory.Create().AddInvocationOrigin(invocationOrigin).Build();
    }
}
