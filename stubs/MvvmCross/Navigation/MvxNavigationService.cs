// Stand-in for MvvmCross's navigation service: loads view models, shows them through the view dispatcher,
// and completes result navigations when the view model closes.
using MvvmCross.Navigation.EventArguments;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Navigation
{
    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly Dictionary<IMvxViewModel, TaskCompletionSource<object>> _resultSources = new();

        public MvxNavigationService(IMvxViewModelLoader viewModelLoader, IMvxViewDispatcher viewDispatcher)
        {
            ViewModelLoader = viewModelLoader;
            ViewDispatcher = viewDispatcher;
        }

        protected IMvxViewModelLoader ViewModelLoader { get; }
        protected IMvxViewDispatcher ViewDispatcher { get; }

        public event EventHandler<IMvxNavigateEventArgs> WillNavigate;
        public event EventHandler<IMvxNavigateEventArgs> BeforeNavigate;
        public event EventHandler<IMvxNavigateEventArgs> AfterNavigate;
        public event EventHandler<IMvxNavigateEventArgs> BeforeClose;
        public event EventHandler<IMvxNavigateEventArgs> AfterClose;
        public event EventHandler<ChangePresentationEventArgs> BeforeChangePresentation;
        public event EventHandler<ChangePresentationEventArgs> AfterChangePresentation;

        #region Navigate

        public virtual Task<bool> Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => Show(viewModel, presentationBundle, vm => vm.Prepare(), cancellationToken);

        public virtual Task<bool> Navigate<TParameter>(IMvxViewModel<TParameter> viewModel, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => Show(viewModel, presentationBundle, vm => { vm.Prepare(); viewModel.Prepare(param); }, cancellationToken);

        public virtual Task<TResult> Navigate<TResult>(IMvxViewModelResult<TResult> viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => ShowForResult<TResult>(viewModel, presentationBundle, vm => vm.Prepare(), cancellationToken);

        public virtual Task<TResult> Navigate<TParameter, TResult>(IMvxViewModel<TParameter, TResult> viewModel, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => ShowForResult<TResult>(viewModel, presentationBundle, vm => { vm.Prepare(); viewModel.Prepare(param); }, cancellationToken);

        public virtual Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => Show(Load(viewModelType, presentationBundle), presentationBundle, null, cancellationToken);

        public virtual Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => Show(Load(viewModelType, param, presentationBundle), presentationBundle, null, cancellationToken);

        public virtual Task<TResult> Navigate<TResult>(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => ShowForResult<TResult>(Load(viewModelType, presentationBundle), presentationBundle, null, cancellationToken);

        public virtual Task<TResult> Navigate<TParameter, TResult>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => ShowForResult<TResult>(Load(viewModelType, param, presentationBundle), presentationBundle, null, cancellationToken);

        public virtual Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel
            => Navigate(typeof(TViewModel), presentationBundle, cancellationToken);

        public virtual Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel<TParameter>
            => Navigate(typeof(TViewModel), param, presentationBundle, cancellationToken);

        public virtual Task<TResult> Navigate<TViewModel, TResult>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModelResult<TResult>
            => Navigate<TResult>(typeof(TViewModel), presentationBundle, cancellationToken);

        public virtual Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel<TParameter, TResult>
            => Navigate<TParameter, TResult>(typeof(TViewModel), param, presentationBundle, cancellationToken);

        /// <summary>Route patterns (matched against a whole path) and the view model each opens.</summary>
        public static IDictionary<System.Text.RegularExpressions.Regex, Type> Routes { get; } = new Dictionary<System.Text.RegularExpressions.Regex, Type>();

        /// <summary>The view model of the first route the path matches; null when none does.</summary>
        protected static Type FindRoute(string path) =>
            Routes.FirstOrDefault(route => route.Key.IsMatch(path)).Value;

        /// <summary>
        /// This stub only looks up the view model type for a path; MvvmCross also turns the named
        /// groups of the matching pattern into parameters for the view model and resolves a route
        /// whose type is a navigation facade into the view model it names.
        /// </summary>
        public virtual Task<bool> Navigate(string path, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => FindRoute(path) is { } type ? Navigate(type, presentationBundle, cancellationToken) : Task.FromResult(false);

        public virtual Task<bool> Navigate<TParameter>(string path, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => FindRoute(path) is { } type ? Navigate(type, param, presentationBundle, cancellationToken) : Task.FromResult(false);

        public virtual Task<TResult> Navigate<TResult>(string path, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => FindRoute(path) is { } type ? Navigate<TResult>(type, presentationBundle, cancellationToken) : Task.FromResult(default(TResult));

        public virtual Task<TResult> Navigate<TParameter, TResult>(string path, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => FindRoute(path) is { } type ? Navigate<TParameter, TResult>(type, param, presentationBundle, cancellationToken) : Task.FromResult(default(TResult));

        #endregion

        public virtual async Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default)
        {
            var args = new ChangePresentationEventArgs(hint);
            BeforeChangePresentation?.Invoke(this, args);
            args.Result = await ViewDispatcher.ChangePresentation(hint).ConfigureAwait(false);
            AfterChangePresentation?.Invoke(this, args);
            return args.Result.Value;
        }

        public virtual async Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
        {
            var args = new MvxNavigateEventArgs(viewModel) { Mode = NavigationMode.Close };
            BeforeClose?.Invoke(this, args);
            if (args.Cancel)
                return false;
            var closed = await ViewDispatcher.ChangePresentation(new MvxClosePresentationHint(viewModel)).ConfigureAwait(false);
            if (closed)
                TakeResultSource(viewModel)?.TrySetResult(null);
            AfterClose?.Invoke(this, args);
            return closed;
        }

        public virtual async Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
        {
            var source = TakeResultSource(viewModel);
            // As MvvmCross does: closing through the service must not cancel the awaited result.
            viewModel.CloseCompletionSource = null;
            var closed = await Close(viewModel, cancellationToken).ConfigureAwait(false);
            if (closed)
                source?.TrySetResult(result);
            else if (source != null)
            {
                viewModel.CloseCompletionSource = source;
                lock (_resultSources) _resultSources[viewModel] = source;
            }
            return closed;
        }

        protected IMvxViewModel Load(Type viewModelType, IMvxBundle presentationBundle)
            => ViewModelLoader.LoadViewModel(new MvxViewModelRequest(viewModelType, null, presentationBundle), null);

        protected IMvxViewModel Load<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle)
            => ViewModelLoader.LoadViewModel(new MvxViewModelRequest(viewModelType, null, presentationBundle), param, null);

        /// <summary>Runs the view model's preparation (for instances handed in), then hands it to the dispatcher.</summary>
        private async Task<bool> Show<TViewModel>(TViewModel viewModel, IMvxBundle presentationBundle, Action<TViewModel> prepare, CancellationToken cancellationToken)
            where TViewModel : IMvxViewModel
        {
            var args = new MvxNavigateEventArgs(viewModel);
            WillNavigate?.Invoke(this, args);
            BeforeNavigate?.Invoke(this, args);
            if (args.Cancel || cancellationToken.IsCancellationRequested)
                return false;
            if (prepare != null)
            {
                prepare(viewModel);
                _ = viewModel.Initialize();
            }
            var request = new MvxViewModelInstanceRequest(viewModel) { PresentationValues = presentationBundle?.Data };
            var shown = await ViewDispatcher.ShowViewModel(request).ConfigureAwait(false);
            AfterNavigate?.Invoke(this, args);
            return shown;
        }

        /// <summary>Shows the view model and waits until it is closed with a result (default when closed without one or cancelled, as MvvmCross returns).</summary>
        private async Task<TResult> ShowForResult<TResult>(IMvxViewModel viewModel, IMvxBundle presentationBundle, Action<IMvxViewModel> prepare, CancellationToken cancellationToken)
        {
            var source = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            ((IMvxViewModelResult<TResult>)viewModel).CloseCompletionSource = source;
            lock (_resultSources) _resultSources[viewModel] = source;
            using var registration = cancellationToken.Register(() => source.TrySetCanceled());
            if (!await Show(viewModel, presentationBundle, prepare, cancellationToken).ConfigureAwait(false))
            {
                TakeResultSource(viewModel);
                return default;
            }
            try
            {
                return await source.Task.ConfigureAwait(false) is TResult typed ? typed : default;
            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }

        private TaskCompletionSource<object> TakeResultSource(IMvxViewModel viewModel)
        {
            lock (_resultSources)
                return _resultSources.Remove(viewModel, out var source) ? source : null;
        }
    }
}
