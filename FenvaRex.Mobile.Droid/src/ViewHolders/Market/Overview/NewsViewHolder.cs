/*
 * Hosts a NewsView inside the row. When the content layout finishes inflating, the holder wraps
 * the inflated view in a new NewsView and adds it to the item view. It then runs the setup steps
 * itself. The news view is resumed on attach, paused on detach and disposed with the holder, and
 * it receives the holder's data context.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Droid.Controls.News;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market.Overview
{
    public class NewsViewHolder : AsyncViewHolderBase
    {
        private NewsView _newsView;

        public NewsViewHolder(View itemView, IMvxAndroidBindingContext bindingContext, Context context, int contentLayoutId)
            : base(itemView, bindingContext, null, context, contentLayoutId)
        {
        }

        public NewsViewHolder(IntPtr handle, JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        public override void OnInflateFinished(View view, int resid, ViewGroup parent)
        {
            // _newsView is null until this line. The null-conditional calls in attach, detach and
            // dispose rely on that.
            _newsView = new NewsView(view, ItemView.Context);
            (ItemView as ViewGroup)?.AddView(_newsView);

            // InitializeFields and Bind are empty here. SetupViewProperties must come after the
            // NewsView is created above, because it dereferences it.
            InitializeFields();
            Bind();
            SetupViewProperties();
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _newsView?.Resume();
        }

        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            _newsView?.Pause();
        }

        protected override void Dispose(bool disposing)
        {
            _newsView?.Dispose();
            base.Dispose(disposing);
        }

        protected override void SetupViewProperties()
        {
            // This is a plain assignment, not a binding. A later DataContext change reaches the
            // NewsView only if this runs again.
            _newsView.DataContext = DataContext;
        }

        protected override void Bind()
        {
        }

        protected override void InitializeFields()
        {
        }
    }
}
