/*
 * Keeps a RecyclerView's scroll position across pause and resume. OnPause saves the layout
 * manager's state into a field, and OnResume hands that state back before the base resume runs.
 */
using Android.OS;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;

namespace FenvaRex.Mobile.Droid.Fragments.Base
{
    public abstract class RecyclerViewStateRestoreFragmentBase<TViewModel> : FragmentBase<TViewModel>
        where TViewModel : class, IViewModelBase
    {
        /// <summary>
        /// Holds the state captured at the last pause. It is still null on the first resume.
        /// </summary>
        private IParcelable _recyclerViewState;

        protected abstract CiRecyclerView RecyclerView { get; }

        public override void OnResume()
        {
            RecyclerView?.GetLayoutManager()?.OnRestoreInstanceState(_recyclerViewState);
            base.OnResume();
        }

        public override void OnPause()
        {
            _recyclerViewState = RecyclerView?.GetLayoutManager()?.OnSaveInstanceState();
            base.OnPause();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _recyclerViewState?.Dispose();
        }
    }
}
