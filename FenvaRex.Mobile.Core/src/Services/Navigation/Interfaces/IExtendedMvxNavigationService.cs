/*
 * Extends the MvvmCross IMvxNavigationService with navigation calls that return a typed result. A
 * target can be named four ways: by view-model instance, by Type, by path string, or by a generic
 * view-model argument, each with or without a parameter. One set of overloads takes an optional
 * presentation bundle, and a mirror set takes a required InvocationOrigin in its place. Every
 * signature ends with a cancellation token that defaults to none, and every TResult must be a
 * reference type, so a plain bool or int result needs a wrapper class.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Services.Navigation.Interfaces
{
    /// <summary>
    /// This is a replacement for the IMvxNavigationInterface protected by the blackjack and hookers because
    /// we have used plenty of hacky workarounds in order to inject additional data into navigation (ex: InvocationOrigin)
    /// and we don't have a choice but to bolt-on additional methods here, but also on the original too, as we still need
    /// to support wherever is defined!
    ///
    /// Please pay attention to the order of the methods with InvocationOrigin, the interface must be extremely strict
    /// regarding our hacks.
    /// </summary>
    public interface IExtendedMvxNavigationService : IMvxNavigationService
    {
        #region Extended

        /// <summary>
        /// The presentation bundle is optional here, while the InvocationOrigin version requires
        /// its origin. So a call that passes only the view model binds to this overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TResult>(
            IMvxViewModelResult<TResult> viewModel,
            IMvxBundle presentationBundle = null,
            CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// If the third argument is null, the call binds here, because null converts to IMvxBundle
        /// but not to the non-nullable InvocationOrigin enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TParameter, TResult>(
            IMvxViewModel<TParameter, TResult> viewModel,
            TParameter param,
            IMvxBundle presentationBundle = null,
            CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// Here the target is only a System.Type, so nothing checks at compile time that the view
        /// model actually returns TResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TResult>(
            System.Type viewModelType,
            IMvxBundle presentationBundle = null,
            CancellationToken cancellationToken = default)
            where TResult : class;

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TParameter, TResult>(
            System.Type viewModelType,
            TParameter param,
            IMvxBundle presentationBundle = null,
            CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// Here the target is resolved from a string path, so a wrong path can only show up at run
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TResult>(
            string path,
            IMvxBundle presentationBundle = null,
            CancellationToken cancellationToken = default)
            where TResult : class;

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TParameter, TResult>(
            string path,
            TParameter param,
            IMvxBundle presentationBundle = null,
            CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// TViewModel appears in no parameter, so it cannot be inferred and both type arguments
        /// must be written out. Its constraint makes a mismatched TResult a compile error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TViewModel, TResult>(
            IMvxBundle presentationBundle = null,
            CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult>
            where TResult : class;

        /// <summary>
        /// C# infers all type arguments or none, and TViewModel cannot be inferred, so all three
        /// must be given explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TViewModel, TParameter, TResult>(
            TParameter param,
            IMvxBundle presentationBundle = null,
            CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
            where TResult : class;

        /// <summary>
        /// Closes a view model that returns a result and hands that result back to the matching
        /// Navigate call. The bool reports the outcome of the close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
            where TResult : class;

        #endregion

        #region UIKit-only

        /// <summary>
        /// Same target as the bundle version, but the caller must supply an InvocationOrigin and
        /// cannot pass a presentation bundle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TResult>(
            IMvxViewModelResult<TResult> viewModel,
            InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// Passing an InvocationOrigin value as the third argument selects this overload rather
        /// than the bundle version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TParameter, TResult>(
            IMvxViewModel<TParameter, TResult> viewModel,
            TParameter param,
            InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// The view-model Type is checked only at run time, just as in the bundle version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TResult>(
            System.Type viewModelType,
            InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default)
            where TResult : class;

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TParameter, TResult>(
            System.Type viewModelType,
            TParameter param,
            InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// As with the bundle version, a wrong path only fails at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TResult>(
            string path,
            InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default)
            where TResult : class;

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TParameter, TResult>(
            string path,
            TParameter param,
            InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// All type arguments must be written out, as in the generic bundle version; only the
        /// origin and the token are passed as arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TViewModel, TResult>(
            InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult>
            where TResult : class;

        /// <summary>
        /// Here too all three type arguments must be given explicitly, since TViewModel cannot be
        /// inferred.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TViewModel, TParameter, TResult>(
            TParameter param,
            InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
            where TResult : class;

        #endregion
    }
}
