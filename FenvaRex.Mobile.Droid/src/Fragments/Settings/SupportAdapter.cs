/*
 * Recycler adapter that renders every item as a menu-item row, creating a MenuItemViewHolder with
 * its own binding context for each row.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.ViewHolders.Grouping;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    public class SupportAdapter : MvxRecyclerAdapter
    {
        public SupportAdapter(IMvxAndroidBindingContext bindingContext): base(bindingContext) { }
        /// <summary>
        /// The Xamarin.Android runtime uses this constructor when wrapping an existing Java
        /// instance.
        /// </summary>
        public SupportAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            return new MenuItemViewHolder(InflateViewForHolder(parent, viewType, context), context);
        }
        /// <summary>
        /// The view type is the layout id itself, so OnCreateViewHolder inflates it directly.
        /// </summary>
        public override int GetItemViewType(int position) => Resource.Layout.ListItem_MenuItem;
    }
}
