// Stand-in for MvvmCross's view presenter contract and presentation hints.
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    /// <summary>Shows view models; a host registers one in the IoC provider.</summary>
    public interface IMvxViewPresenter
    {
        Task<bool> Show(MvxViewModelRequest request);
        Task<bool> ChangePresentation(MvxPresentationHint hint);
        Task<bool> Close(IMvxViewModel viewModel);
    }

    public abstract class MvxPresentationHint
    {
    }
}

namespace MvvmCross.Presenters.Hints
{
    public class MvxPopToRootPresentationHint : MvxPresentationHint
    {
    }

    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
        {
            ViewModelToClose = viewModelToClose;
        }

        public IMvxViewModel ViewModelToClose { get; }
    }
}
