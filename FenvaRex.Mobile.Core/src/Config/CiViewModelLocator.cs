/*
 * Extends the MvvmCross default locator with a cached view model list that starts empty;
 * ClearCache empties it and ResolveViewModelCount reports its size.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Config
{
    public class CiViewModelLocator : MvxDefaultViewModelLocator, ICiViewModelLocator
    {
        private readonly List<ICachedViewModel> _cachedViewModels = new List<ICachedViewModel>
        {
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearCache()
        {
            _cachedViewModels.Clear();
        }

        public int ResolveViewModelCount() => _cachedViewModels.Count;

        /// <summary>
        /// Empty body and no base call, so the base custom init step is skipped for each view model
        /// this locator builds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CallCustomInitMethods(IMvxViewModel viewModel, IMvxBundle parameterValues)
        {
        }
    }
}
