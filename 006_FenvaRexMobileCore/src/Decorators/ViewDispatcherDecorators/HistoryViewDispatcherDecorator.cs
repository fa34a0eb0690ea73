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
