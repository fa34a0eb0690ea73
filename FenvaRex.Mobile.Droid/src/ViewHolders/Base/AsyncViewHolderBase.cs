/*
 * Lets a RecyclerView item inflate its content layout in the background with AndroidX
 * AsyncLayoutInflater instead of inflating it up front. InflateContentAsync starts inflation at
 * most once per holder. When the inflater calls back on the UI thread, OnInflateFinished adds the
 * result to the item view, runs the subclass hooks, then invokes the callback passed to the
 * constructor.
 */
using System;
using Android.Runtime;
using Android.Content;
using Android.Views;
using AndroidX.AsyncLayoutInflater.View;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Base
{
    public abstract class AsyncViewHolderBase : MvxRecyclerViewHolder, AsyncLayoutInflater.IOnInflateFinishedListener
    {
        private readonly Context _context;
        private readonly int _contentLayoutId;
        private readonly Action _viewHolderInflateFinishedAction;
        private bool _hasContentInflatingStarted;

        protected AsyncViewHolderBase(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        protected AsyncViewHolderBase(View itemView, IMvxAndroidBindingContext bindingContext,
            Action viewHolderInflateFinishedAction, Context context, int contentLayoutId) : base(
            itemView, bindingContext)
        {
            _context = context;
            _contentLayoutId = contentLayoutId;
            _viewHolderInflateFinishedAction = viewHolderInflateFinishedAction;
        }

        public void InflateContentAsync()
        {
            if (_hasContentInflatingStarted)
            {
                return;
            }

            // Set before inflating and never reset, so repeated calls cannot add a second copy of
            // the content.
            _hasContentInflatingStarted = true;
            new AsyncLayoutInflater(_context).Inflate(_contentLayoutId, null, this);
        }

        public virtual void OnInflateFinished(View view, int resid, ViewGroup parent)
        {
            (ItemView as ViewGroup)?.AddView(view);

            // Hooks run in this order, so Bind and SetupViewProperties can use views found in
            // InitializeFields.
            InitializeFields();
            Bind();
            SetupViewProperties();

            _viewHolderInflateFinishedAction?.Invoke();
        }

        protected abstract void SetupViewProperties();
        protected abstract void Bind();
        protected abstract void InitializeFields();
    }
}
