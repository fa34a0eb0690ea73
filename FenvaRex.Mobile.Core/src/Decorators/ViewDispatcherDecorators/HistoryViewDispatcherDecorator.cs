using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Presenters.Hints;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using System;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Base;
using MvvmCross.Views;

namespace FenvaRex.Mobile.Core.Decorators.ViewDispatcherDecorators
{
    /// <summary>
    /// <see cref="IMvxViewDispatcher"/> decorator.
    /// Adds History stacking for correct navigation between viewmodels.
    /// <see cref="IHistoryService"/> interface for more information.
    /// </summary>
    public class HistoryViewDispatcherDecorator : IMvxViewDispatcher
    {
        /// <summary>
        /// <inheritdoc cref="HistoryViewDispatcherDecorator"/>
        /// </summary>
        /// <param name="decorated">Decorated object, all <see cref="IMvxViewDispatcher"/> methods calls will translated to this object.</param>
        /// <param name="historyService">
        /// <see cref="IMvxViewDispatcher"/> object that is calling to load of viewmodels.
        /// <see cref="IHistoryService"/> used for History stacking.
        /// </param>
        public HistoryViewDispatcherDecorator(
                IMvxViewDispatcher decorated,
                IHistoryService historyService
                )
        {
            _decorated = decorated;
            _historyService = historyService;
        }

        private readonly IMvxViewDispatcher _decorated;
        private readonly IHistoryService _historyService;

        /// <summary>
        /// These types are treated as exceptions to collection handling for history; a new array is
        /// built on every read.
        /// </summary>
        private Type[] CollectionViewModelsThatAreNotCollectionViewModels =>
            new[] {typeof(ICollectionFloatingTradeNavigateBackDecoratorableViewModel)};

        /// <summary>
        /// Shows the screen and records it in the navigation history with the origin its
        /// presentation bundle carries.
        /// </summary>
        public async Task<bool> ShowViewModel(MvxViewModelRequest request)
        {
            var shown = await _decorated.ShowViewModel(request);
            if (shown)
            {
                var invocationOrigin = InvocationOrigin.Unknown;
                if (request.PresentationValues != null
                    && request.PresentationValues.TryGetValue(ExecutionContextKeys.InvocationOrigin, out var value))
                {
                    Enum.TryParse(value, out invocationOrigin);
                }

                _historyService.OnNavigated(request.ViewModelType, invocationOrigin);
            }

            return shown;
        }

        public async Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            var changed = await _decorated.ChangePresentation(hint);
            if (changed && hint is MvxPopToRootPresentationHint)
            {
                _historyService.OnPopToRoot();
            }

            return changed;
        }

        public bool RequestMainThreadAction(Action action, bool maskExceptions = true) =>
            _decorated.RequestMainThreadAction(action, maskExceptions);

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true) =>
            _decorated.ExecuteOnMainThreadAsync(action, maskExceptions);

        public Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true) =>
            _decorated.ExecuteOnMainThreadAsync(action, maskExceptions);

#region IMvxMainThreadDispatcher

        /// <summary>
        /// Each dispatcher interface declares its own IsOnMainThread, so both are implemented
        /// explicitly and forwarded through the matching cast.
        /// </summary>
        bool IMvxMainThreadDispatcher.IsOnMainThread => ((IMvxMainThreadDispatcher) _decorated).IsOnMainThread;

        bool IMvxMainThreadAsyncDispatcher.IsOnMainThread => ((IMvxMainThreadAsyncDispatcher) _decorated).IsOnMainThread;

#endregion
    }
}
