/*
 * Makes a finite list look endless by reporting a very large item count that is an exact multiple
 * of the real count. Each position is mapped back to a real item with modulo. FirstPage is a
 * middle position that maps to the first real item, so scrolling can go both ways.
 */
using System;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.ViewHolders.Welcome;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Base
{
    public abstract class LoopingRecyclerAdapterBase<T> : RecyclerAdapterBase<T>, ILoopingRecyclerAdapterBase where T : class
    {
        protected LoopingRecyclerAdapterBase(IMvxAndroidBindingContext bindingContext)
            : base(bindingContext)
        {
        }

        protected LoopingRecyclerAdapterBase(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Rounded down to a multiple of RealCount so the last position wraps cleanly. Example:
        /// RealCount 3 gives 2147483647 - 1 = 2147483646.
        /// </summary>
        public override int ItemCount => ItemsSource is { } itemsSource && itemsSource.Any() ? int.MaxValue - (int.MaxValue % RealCount) : 0;

        public int RealCount => ItemsSource?.Count() ?? 0;

        /// <summary>
        /// Example: with 3 items, 2147483646 / 2 = 1073741823, which is divisible by 3, so the
        /// start position maps to real index 0.
        /// </summary>
        public int FirstPage => ItemCount / 2 - ItemCount / 2 % RealCount;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var view = InflateViewForHolder(parent, viewType, context);

            // Every view type gets the same ViewHolderBase holder.
            return new ViewHolderBase(view, context);
        }

        public override long GetItemId(int position)
        {
            // Ids repeat every RealCount positions, so all copies of an item share one id.
            return position % RealCount;
        }

        public override object GetItem(int viewPosition)
        {
            return base.GetItem(viewPosition % RealCount);
        }

        public int GetRealIndex(int position)
        {
            return position % RealCount;
        }
    }
}
