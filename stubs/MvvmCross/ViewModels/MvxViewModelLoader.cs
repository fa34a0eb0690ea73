// Stand-in for MvvmCross's view-model locator and loader: builds view models through the IoC provider.
using MvvmCross.IoC;
using MvvmCross.Navigation.EventArguments;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLocator
    {
        IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);

        IMvxViewModel<TParameter> Load<TParameter>(Type viewModelType, TParameter param, IMvxBundle parameterValues, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);
    }

    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);

        IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);
    }

    /// <summary>Resolves (or constructs) the view model, then runs Prepare and starts Initialize.</summary>
    public class MvxDefaultViewModelLocator : IMvxViewModelLocator
    {
        protected virtual IMvxIoCProvider IoCProvider => Mvx.IoCProvider;

        public virtual IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            var viewModel = Create(viewModelType);
            CallCustomInitMethods(viewModel, parameterValues);
            viewModel.Prepare();
            // The Initialize task is started and dropped here, where MvvmCross keeps it on the
            // view model as InitializeTask. savedState and navigationArgs go unused, where
            // MvvmCross reloads state from savedState.
            _ = viewModel.Initialize();
            return viewModel;
        }

        public virtual IMvxViewModel<TParameter> Load<TParameter>(Type viewModelType, TParameter param, IMvxBundle parameterValues, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            var viewModel = (IMvxViewModel<TParameter>)Create(viewModelType);
            CallCustomInitMethods(viewModel, parameterValues);
            viewModel.Prepare();
            viewModel.Prepare(param);
            _ = viewModel.Initialize();
            return viewModel;
        }

        /// <summary>
        /// The body is empty here, so no Init method runs. MvvmCross calls the view model's Init
        /// methods with the bundle's values.
        /// </summary>
        protected virtual void CallCustomInitMethods(IMvxViewModel viewModel, IMvxBundle parameterValues) { }

        private IMvxViewModel Create(Type viewModelType) =>
            (IMvxViewModel)(IoCProvider.CanResolve(viewModelType) ? IoCProvider.Resolve(viewModelType) : IoCProvider.IoCConstruct(viewModelType));
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        private readonly IMvxViewModelLocator _locator;

        public MvxViewModelLoader(IMvxViewModelLocator locator)
        {
            _locator = locator;
        }

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest)
                return instanceRequest.ViewModelInstance;
            return _locator.Load(request.ViewModelType, new MvxBundle(request.ParameterValues), savedState, navigationArgs);
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest)
                return instanceRequest.ViewModelInstance;
            return _locator.Load(request.ViewModelType, param, new MvxBundle(request.ParameterValues), savedState, navigationArgs);
        }
    }
}
