/*
 * Holds a separator row in the linked-accounts list. It looks up no views and sets no bindings, so
 * the inflated layout is shown as it is.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;

namespace FenvaRex.Mobile.Droid.ViewHolders.Settings
{
    public class LinkedAccountsSeparatorViewHolder : MvxRecyclerViewHolder
    {
        public LinkedAccountsSeparatorViewHolder(View itemView, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }
    }
}
