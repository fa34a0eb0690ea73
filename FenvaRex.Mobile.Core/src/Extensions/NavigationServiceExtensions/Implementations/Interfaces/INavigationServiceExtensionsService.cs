/*
 * Declares sixteen Navigate overloads. Each takes an MvvmCross IMvxNavigationService as its first
 * argument, then an InvocationOrigin and an optional CancellationToken that defaults to none. The
 * target is named in four ways: a view model instance, a Type, a string path, or a TViewModel type
 * argument. Each way comes in four shapes: no parameter returning Task<bool>, a TParameter
 * returning Task<bool>, no parameter returning Task<TResult>, and both a parameter and a result.
 * TResult is constrained to class in every overload that has it. Every overload is marked
 * RequiredIfInvokedInWorkerThread.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.Implementations.Interfaces
{
    public interface INavigationServiceExtensionsService
    {
        /// <summary>
        /// Instance form: the target is a view model object the caller already holds, so no type
        /// argument is needed.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> Navigate(IMvxNavigationService navigationService, IMvxViewModel viewModel, InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// TParameter is inferred from both the view model and param, so they must agree; a string
        /// param with an IMvxViewModel&lt;int&gt; does not compile.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> Navigate<TParameter>(IMvxNavigationService navigationService, IMvxViewModel<TParameter> viewModel, TParameter param,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default);

        /// <summary>
        /// TResult is inferred from the IMvxViewModelResult&lt;TResult&gt; argument, so no explicit
        /// type argument is needed.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TResult>(IMvxNavigationService navigationService, IMvxViewModelResult<TResult> viewModel,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// Both type arguments are inferred from the view model, so param must match its parameter
        /// type.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TParameter, TResult>(IMvxNavigationService navigationService, IMvxViewModel<TParameter, TResult> viewModel,
            TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// Type form: viewModelType is a plain System.Type, so the compiler cannot check that it
        /// names a view model.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> Navigate(IMvxNavigationService navigationService, Type viewModelType,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default);

        /// <summary>
        /// TParameter comes from param alone, and nothing in the signature ties it to what
        /// viewModelType expects.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> Navigate<TParameter>(IMvxNavigationService navigationService, Type viewModelType, TParameter param,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default);

        /// <summary>
        /// TResult appears only in the return type, so it must be written out, as in
        /// Navigate&lt;string&gt;(navigationService, viewModelType, origin).
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TResult>(IMvxNavigationService navigationService, Type viewModelType,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// TResult cannot be inferred and C# has no partial inference, so both type arguments must
        /// be written out.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TParameter, TResult>(IMvxNavigationService navigationService, Type viewModelType,
            TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// Path form: the string is passed as is, and the signature puts no rule on its format.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> Navigate(IMvxNavigationService navigationService, string path, InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// As in the Type form, TParameter comes from param only and is not checked against the
        /// target.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> Navigate<TParameter>(IMvxNavigationService navigationService, string path, TParameter param,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default);

        /// <summary>
        /// TResult must be given explicitly, as in the Type form.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TResult>(IMvxNavigationService navigationService, string path,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// Both type arguments must be written out, because TResult is absent from the parameters.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TParameter, TResult>(IMvxNavigationService navigationService, string path,
            TParameter param, InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TResult : class;

        /// <summary>
        /// Generic form: TViewModel appears in no parameter, so it must be given explicitly. Its
        /// IMvxViewModel constraint is checked at compile time.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> Navigate<TViewModel>(IMvxNavigationService navigationService, InvocationOrigin invocationOrigin,
            CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel;

        /// <summary>
        /// The constraint makes Navigate&lt;V, int&gt; compile only when V implements
        /// IMvxViewModel&lt;int&gt;.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> Navigate<TViewModel, TParameter>(IMvxNavigationService navigationService, TParameter param,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>;

        /// <summary>
        /// TResult is tied to TViewModel through IMvxViewModelResult&lt;TResult&gt;, so a
        /// mismatched result type is a compile error.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TViewModel, TResult>(IMvxNavigationService navigationService,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult>
            where TResult : class;

        /// <summary>
        /// All three type arguments are explicit, and the constraint pins TParameter and TResult to
        /// what TViewModel declares.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Navigate<TViewModel, TParameter, TResult>(IMvxNavigationService navigationService, TParameter param,
            InvocationOrigin invocationOrigin, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
            where TResult : class;
    }
}
