using MvvmCross.Navigation.EventArguments;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Decorators.ViewModelLoaderDecorators
{
    /// <summary>
    /// <see cref="IMvxViewModelLoader"/> decorator.
    /// Adds History stacking for correct navigation between viewmodels.
    /// <see cref="IHistoryService"/> interface for more information.
    /// </summary>
    public class HistoryViewModelLoaderDecorator : IMvxViewModelLoader
    {
        /// <summary>
        /// <inheritdoc cref="HistoryViewModelLoaderDecorator"/>
        /// </summary>
        /// <param name="decorated">Decorated object, all <see cref="IMvxViewModelLoader"/> methods calls will translated to this object.</param>
        /// <param name="invocationOriginContainer">
        /// <see cref="ICollectionViewModelInvocationOriginContainer"/> object that holds the origin of viewmodel invocations.
        /// </param>
        public HistoryViewModelLoaderDecorator(
            IMvxViewModelLoader decorated,
            ICollectionViewModelInvocationOriginContainer invocationOriginContainer
        )
        {
            _decorated = decorated;
            _invocationOriginContainer = invocationOriginContainer;
        }

        /// <summary>
        /// Inner loader that does the real work; this decorator only adds history bookkeeping
        /// around it.
        /// </summary>
        private readonly IMvxViewModelLoader _decorated;
        private readonly ICollectionViewModelInvocationOriginContainer _invocationOriginContainer;

        /// <summary>
        /// Remembers where a collection screen was opened from before the view model is loaded.
        /// </summary>
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            _invocationOriginContainer.SaveIfNeeded(request);
            return _decorated.LoadViewModel(request, savedState, navigationArgs);
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            _invocationOriginContainer.SaveIfNeeded(request);
            return _decorated.LoadViewModel(request, param, savedState, navigationArgs);
        }
    }
}
