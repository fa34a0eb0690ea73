/*
 * Extends MvxNavigationService so callers holding IExtendedMvxNavigationService get both the
 * result navigations that take a presentation bundle and variants that take an InvocationOrigin.
 * The first kind forward straight to the base class's overloads; the second kind hand this service
 * itself to NavigationServiceExtensions. Nothing is stored here, so apart from the origin each
 * call behaves as MvvmCross's own.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace FenvaRex.Mobile.Core.Services.Navigation
{
    /// <summary>
    /// MvvmCross's navigation service with the app's bolted-on overloads: the result navigations
    /// are MvvmCross's own, and a navigation with an invocation origin carries it in the
    /// presentation bundle (NavigationServiceExtensions).
    /// </summary>
    public class ExtendedMvxNavigationService : MvxNavigationService, IExtendedMvxNavigationService
    {
        /// <summary>
        /// Takes the view model loader and view dispatcher MvvmCross's service needs and adds no
        /// state of its own.
        /// </summary>
        public ExtendedMvxNavigationService(IMvxViewModelLoader viewModelLoader, IMvxViewDispatcher viewDispatcher)
            : base(viewModelLoader, viewDispatcher)
        {
        }

        #region Extended

        /// <summary>
        /// Explicit implementations: reachable only through the interface type, each passes its
        /// arguments unchanged to the base overload of the same shape, including the cancellation
        /// token.
        /// </summary>
        Task<TResult> IExtendedMvxNavigationService.Navigate<TResult>(IMvxViewModelResult<TResult> viewModel, IMvxBundle presentationBundle, CancellationToken cancellationToken) =>
            Navigate(viewModel, presentationBundle, cancellationToken);

        Task<TResult> IExtendedMvxNavigationService.Navigate<TParameter, TResult>(IMvxViewModel<TParameter, TResult> viewModel, TParameter param, IMvxBundle presentationBundle, CancellationToken cancellationToken) =>
            Navigate(viewModel, param, presentationBundle, cancellationToken);

        /// <summary>
        /// Type-based navigation: the view model is created by the base service from viewModelType
        /// rather than passed in.
        /// </summary>
        Task<TResult> IExtendedMvxNavigationService.Navigate<TResult>(Type viewModelType, IMvxBundle presentationBundle, CancellationToken cancellationToken) =>
            Navigate<TResult>(viewModelType, presentationBundle, cancellationToken);

        Task<TResult> IExtendedMvxNavigationService.Navigate<TParameter, TResult>(Type viewModelType, TParameter param, IMvxBundle presentationBundle, CancellationToken cancellationToken) =>
            Navigate<TParameter, TResult>(viewModelType, param, presentationBundle, cancellationToken);

        /// <summary>
        /// Path-based navigation leaves finding the target to the base service's path handling.
        /// </summary>
        Task<TResult> IExtendedMvxNavigationService.Navigate<TResult>(string path, IMvxBundle presentationBundle, CancellationToken cancellationToken) =>
            Navigate<TResult>(path, presentationBundle, cancellationToken);

        Task<TResult> IExtendedMvxNavigationService.Navigate<TParameter, TResult>(string path, TParameter param, IMvxBundle presentationBundle, CancellationToken cancellationToken) =>
            Navigate<TParameter, TResult>(path, param, presentationBundle, cancellationToken);

        Task<TResult> IExtendedMvxNavigationService.Navigate<TViewModel, TResult>(IMvxBundle presentationBundle, CancellationToken cancellationToken) =>
            Navigate<TViewModel, TResult>(presentationBundle, cancellationToken);

        Task<TResult> IExtendedMvxNavigationService.Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle, CancellationToken cancellationToken) =>
            Navigate<TViewModel, TParameter, TResult>(param, presentationBundle, cancellationToken);

        /// <summary>
        /// Closing hands the result back to whoever awaited the matching result navigation; the
        /// returned bool is the base service's answer.
        /// </summary>
        Task<bool> IExtendedMvxNavigationService.Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken) =>
            Close(viewModel, result, cancellationToken);

        #endregion

        #region UIKit-only

        /// <summary>
        /// NavigationServiceExtensions is called as a plain static method on purpose: written as
        /// this.Navigate(...), C# would prefer this instance method over the extension of the same
        /// shape and the call would recurse forever.
        /// </summary>
        public Task<TResult> Navigate<TResult>(IMvxViewModelResult<TResult> viewModel, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            NavigationServiceExtensions.Navigate(this, viewModel, invocationOrigin, cancellationToken);

        public Task<TResult> Navigate<TParameter, TResult>(IMvxViewModel<TParameter, TResult> viewModel, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            NavigationServiceExtensions.Navigate(this, viewModel, param, invocationOrigin, cancellationToken);

        /// <summary>
        /// As with every origin overload, the cancellation token defaults to none and is passed
        /// through.
        /// </summary>
        public Task<TResult> Navigate<TResult>(Type viewModelType, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            NavigationServiceExtensions.Navigate<TResult>(this, viewModelType, invocationOrigin, cancellationToken);

        public Task<TResult> Navigate<TParameter, TResult>(Type viewModelType, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            NavigationServiceExtensions.Navigate<TParameter, TResult>(this, viewModelType, param, invocationOrigin, cancellationToken);

        public Task<TResult> Navigate<TResult>(string path, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            NavigationServiceExtensions.Navigate<TResult>(this, path, invocationOrigin, cancellationToken);

        public Task<TResult> Navigate<TParameter, TResult>(string path, TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default) where TResult : class =>
            NavigationServiceExtensions.Navigate<TParameter, TResult>(this, path, param, invocationOrigin, cancellationToken);

        /// <summary>
        /// The view model is named only by TViewModel, which must produce a TResult, so the caller
        /// never builds it.
        /// </summary>
        public Task<TResult> Navigate<TViewModel, TResult>(InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult> where TResult : class =>
            NavigationServiceExtensions.Navigate<TViewModel, TResult>(this, invocationOrigin, cancellationToken);

        /// <summary>
        /// param goes to NavigationServiceExtensions together with the origin; the constraint ties
        /// TViewModel to both TParameter and TResult.
        /// </summary>
        public Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult> where TResult : class =>
            NavigationServiceExtensions.Navigate<TViewModel, TParameter, TResult>(this, param, invocationOrigin, cancellationToken);

        #endregion
    }
}
