/*
 * Tracks the view models that are currently active, holding them through weak references so the
 * list does not keep them alive. Callers add and remove view models, ask whether one is active,
 * push a busy flag to all live ones, or clear everything with cleanup. Comparisons use reference
 * equality on the target.
 */
using FenvaRex.Mobile.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration(false)]
    public class ActiveViewModelsService : IActiveViewModelsService
    {
        private readonly IList<WeakReference<IViewModelBase>> _viewModels;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActiveViewModelsService() => _viewModels = new List<WeakReference<IViewModelBase>>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(IViewModelBase viewModel) => _viewModels.Add(new WeakReference<IViewModelBase>(viewModel));

        public void Remove(IViewModelBase viewModel)
        {
            // Only entries whose target is still alive can match. Every matching entry is removed,
            // including duplicates from repeated Add calls, and the ToList snapshot allows removal
            // during the loop.
            foreach (var weakViewModel in _viewModels.Where(w => w.TryGetTarget(out var target) && target == viewModel).ToList())
                _viewModels.Remove(weakViewModel);
        }

        public bool IsActive(IViewModelBase viewModel) => _viewModels.Any(w => w.TryGetTarget(out var target) && target == viewModel);

        public void SetAreBusyStateToActiveViewModels(bool isBusy)
        {
            // Collected targets are skipped; their dead entries stay in the list until ClearAll.
            foreach (var weakViewModel in _viewModels.ToList())
            {
                if (weakViewModel.TryGetTarget(out var viewModel))
                    viewModel.IsBusy = isBusy;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearAll()
        {
            foreach (var weakViewModel in _viewModels.ToList())
            {
                // If the target was collected, viewModel is null and no cleanup runs, but the
                // entry is still removed.
                weakViewModel.TryGetTarget(out var viewModel);

                (viewModel as ICleanup)?.Cleanup();

                _viewModels.Remove(weakViewModel);
            }
        }
    }
}
