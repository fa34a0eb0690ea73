/*
 * Keeps track of view models: they are added and removed one by one, can be checked for
 * membership, can all be cleared at once, and can be given a shared busy flag.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IActiveViewModelsService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Add(IViewModelBase viewModel);

        void Remove(IViewModelBase viewModel);

        bool IsActive(IViewModelBase viewModel);

        void SetAreBusyStateToActiveViewModels(bool isBusy);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearAll();
    }
}
