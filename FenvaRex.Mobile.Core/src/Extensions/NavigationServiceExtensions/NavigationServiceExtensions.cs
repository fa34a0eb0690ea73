/*
 * Exposes origin-aware navigation as extension methods on IMvxNavigationService by forwarding
 * every call to one service instance stored in a static field. SetImplementation must run before
 * any Navigate call, and before it or after ClearImplementation each Navigate throws
 * NullReferenceException when it calls through the null field. The field is shared by the whole
 * process, so replacing it changes the target for all callers at once. Each overload passes its
 * arguments through in the same order and returns the implementation's task unchanged, so bundle
 * building and the navigation itself happen in the implementation.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.Navigation;
using System.Threading.Tasks;
using System.Threading;
using System;
using MvvmCross.ViewModels;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.Implementations.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions
{
    /// <summary>
    /// Static holder for the navigation helper service, kept so that extension methods can reach an
    /// injected instance.
    /// </summary>
    public static class NavigationServiceExtensions
    {
        /// <summary>
        /// Stays null until SetImplementation runs.
        /// </summary>
        private static INavigationServiceExtensionsService _implementation = null!;

        /// <summary>
        /// A later call replaces the instance for every caller, and passing null leaves the holder
        /// in the same state as ClearImplementation.
        /// </summary>
        public static void SetImplementation(INavigationServiceExtensionsService navigationServiceExtensionsService) =>
            _implementation = navigationServiceExtensionsService;

        /// <summary>
        /// Resets to null, so anything that reads the holder afterwards gets null until it is set
        /// again.
        /// </summary>
        public static void ClearImplementation() => _implementation = null!;

        // The navigation overloads carrying an invocation origin, each forwarded to the
        // implementation set by SetImplementation.
        public static Task<bool> Navigate(this IMvxNavigationService navigationService, IMvxViewModel viewModel, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) =>
            _implementation.Navigate(navigationService, viewModel, invocationOrigin, cancellationToken);

        /// <summary>
        /// The explicit type argument pins the call to the implementation's matching overload
        /// instead of leaving it to inference.
        /// </summary>
        public static Task<bool> Navigate<TParameter>(this IMvxNavigationService navigationService, IMvxViewModel<TParameter> viewModel, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) =>
            _implementation.Navigate<TParameter>(navigationService, viewModel, param, invocationOrigin, cancellationToken);

        /// <summary>
        /// Chosen when the view model is typed as IMvxViewModelResult&lt;TResult&gt; and no
        /// parameter is passed, and the returned task is the implementation's own.
        /// </summary>
        public static Task<TResult> Navigate<TResult>(this IMvxNavigationService navigationService, IMvxViewModelResult<TResult> viewModel, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            _implementation.Navigate<TResult>(navigationService, viewModel, invocationOrigin, cancellationToken);

        /// <summary>
        /// A view model typed as IMvxViewModel&lt;TParameter, TResult&gt; takes a parameter and
        /// yields a result, so both type arguments are passed through.
        /// </summary>
        public static Task<TResult> Navigate<TParameter, TResult>(this IMvxNavigationService navigationService, IMvxViewModel<TParameter, TResult> viewModel, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            _implementation.Navigate<TParameter, TResult>(navigationService, viewModel, param, invocationOrigin, cancellationToken);

        /// <summary>
        /// Takes the target as a Type, which the compiler does not check against any view model
        /// interface.
        /// </summary>
        public static Task<bool> Navigate(this IMvxNavigationService navigationService, Type viewModelType, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) =>
            _implementation.Navigate(navigationService, viewModelType, invocationOrigin, cancellationToken);

        /// <summary>
        /// The param is forwarded untouched with its static type TParameter.
        /// </summary>
        public static Task<bool> Navigate<TParameter>(this IMvxNavigationService navigationService, Type viewModelType, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) =>
            _implementation.Navigate<TParameter>(navigationService, viewModelType, param, invocationOrigin, cancellationToken);

        /// <summary>
        /// TResult cannot be inferred from a Type and a token, so callers must give it explicitly.
        /// </summary>
        public static Task<TResult> Navigate<TResult>(this IMvxNavigationService navigationService, Type viewModelType, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            _implementation.Navigate<TResult>(navigationService, viewModelType, invocationOrigin, cancellationToken);

        public static Task<TResult> Navigate<TParameter, TResult>(this IMvxNavigationService navigationService, Type viewModelType, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            _implementation.Navigate<TParameter, TResult>(navigationService, viewModelType, param, invocationOrigin, cancellationToken);

        /// <summary>
        /// Path overloads mirror the Type ones, with the target named by a string that is passed
        /// along unchanged.
        /// </summary>
        public static Task<bool> Navigate(this IMvxNavigationService navigationService, string path, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) =>
            _implementation.Navigate(navigationService, path, invocationOrigin, cancellationToken);

        public static Task<bool> Navigate<TParameter>(this IMvxNavigationService navigationService, string path, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) =>
            _implementation.Navigate<TParameter>(navigationService, path, param, invocationOrigin, cancellationToken);

        /// <summary>
        /// As with Type, the result type must be stated by the caller.
        /// </summary>
        public static Task<TResult> Navigate<TResult>(this IMvxNavigationService navigationService, string path, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            _implementation.Navigate<TResult>(navigationService, path, invocationOrigin, cancellationToken);

        public static Task<TResult> Navigate<TParameter, TResult>(this IMvxNavigationService navigationService, string path, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            _implementation.Navigate<TParameter, TResult>(navigationService, path, param, invocationOrigin, cancellationToken);

        /// <summary>
        /// Only the type argument names the target, so TViewModel must always be written at the
        /// call site.
        /// </summary>
        public static Task<bool> Navigate<TViewModel>(this IMvxNavigationService navigationService, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel =>
            _implementation.Navigate<TViewModel>(navigationService, invocationOrigin, cancellationToken);

        /// <summary>
        /// Since TViewModel cannot be inferred, TParameter must be written too, even though param
        /// carries it.
        /// </summary>
        public static Task<bool> Navigate<TViewModel, TParameter>(this IMvxNavigationService navigationService, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel<TParameter> =>
            _implementation.Navigate<TViewModel, TParameter>(navigationService, param, invocationOrigin, cancellationToken);

        /// <summary>
        /// Neither TViewModel nor TResult appears among the arguments, so the caller writes both.
        /// </summary>
        public static Task<TResult> Navigate<TViewModel, TResult>(this IMvxNavigationService navigationService, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModelResult<TResult> where TResult : class =>
            _implementation.Navigate<TViewModel, TResult>(navigationService, invocationOrigin, cancellationToken);

        /// <summary>
        /// This overload forwards all three type arguments, with param placed before the origin as
        /// in every parameter-carrying overload here.
        /// </summary>
        public static Task<TResult> Navigate<TViewModel, TParameter, TResult>(this IMvxNavigationService navigationService, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel<TParameter, TResult> where TResult : class =>
            _implementation.Navigate<TViewModel, TParameter, TResult>(navigationService, param, invocationOrigin, cancellationToken);

    }
}
