// Stand-in for MvvmCross's view dispatcher (hands requests to the presenter) and views container.
using MvvmCross.Base;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    public interface IMvxViewDispatcher : IMvxMainThreadDispatcher, IMvxMainThreadAsyncDispatcher
    {
        Task<bool> ShowViewModel(MvxViewModelRequest request);
        Task<bool> ChangePresentation(MvxPresentationHint hint);
    }

    public class MvxViewDispatcher : MvxMainThreadAsyncDispatcher, IMvxViewDispatcher
    {
        private readonly IMvxViewPresenter _presenter;

        public MvxViewDispatcher(IMvxViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public Task<bool> ShowViewModel(MvxViewModelRequest request) => _presenter.Show(request);

        /// <summary>
        /// Close hints go to the presenter's Close here. MvvmCross hands every hint to
        /// ChangePresentation.
        /// </summary>
        public Task<bool> ChangePresentation(MvxPresentationHint hint) =>
            hint is MvxClosePresentationHint close ? _presenter.Close(close.ViewModelToClose) : _presenter.ChangePresentation(hint);
    }

    public interface IMvxViewsContainer
    {
        Type GetViewType(Type viewModelType);
    }
}
