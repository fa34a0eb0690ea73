/*
 * Shows a list of account options in a RecyclerView. The fragment's binding context is handed to
 * AccountOptionsAdapter, which gives every item the same row layout and a fresh child binding
 * context per row. After the base class has created the fragment view, Bind looks up the recycler,
 * attaches the adapter and binds its ItemsSource to the view model's AccountOptions.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.ViewHolders.ApplyForAccount;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;

namespace FenvaRex.Mobile.Droid.Fragments.ApplyForAccount
{
    /// <summary>
    /// Works like the other single-layout adapters: one view type per list, whose value is itself a
    /// layout resource id.
    /// </summary>
    public sealed class AccountOptionsAdapter : MvxRecyclerAdapter, IMvxTemplateSelector
    {
        public AccountOptionsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            ItemTemplateSelector = this;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            // The view type is already a layout id, so no mapping table is needed.
            return fromViewType;
        }

        public int GetItemViewType(object forItemObject)
        {
            return Resource.Layout.account_option_item_view;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The row context reuses the parent's layout inflater holder, so rows inflate through
            // the same binding-aware inflater as the fragment.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder); //creating a new binding context for the itemview.

            return new AccountOptionViewHolder(bindingContext.BindingInflate(viewType, parent, false), bindingContext);
        }
    }

    /// <summary>
    /// Presents into Resource.Id.content_frame using the full-screen right-slide animations in all
    /// four animation slots, and adds the transaction to the back stack.
    /// </summary>
    [CiDetailPresentation(
        typeof(InitialLoginViewModel),
        Resource.Id.content_frame,
        false,
        Resource.Animation.nav_default_enter_anim_full_screen_right,
        Resource.Animation.nav_default_exit_anim_full_screen_right,
        Resource.Animation.nav_default_enter_anim_full_screen_right,
        Resource.Animation.nav_default_exit_anim_full_screen_right,
        int.MinValue,
        null,
        false, null, "", MvxPopBackStack.Inclusive, false, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.AccountOptionsFragment")]
    public class AccountOptionsFragment : FragmentBase<AccountOptionsViewModel>
    {
        /// <summary>
        /// Created in BeforeBind and read in Bind(set); it is null until BeforeBind has run.
        /// </summary>
        private AccountOptionsAdapter _adapter;
        protected override int FragmentId => Resource.Layout.account_options_view;
        protected override bool IsToolbarSeparatorVisible => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // The base call creates FragmentView; the view lookups made while binding need it, so
            // Bind must come after.
            base.OnCreateView(inflater, container, savedInstanceState);

            Bind();

            return FragmentView;
        }

        protected override void BeforeBind()
        {
            // The cast is needed because the adapter and its rows take the Android-specific
            // binding context, whose LayoutInflaterHolder they use.
            _adapter = new AccountOptionsAdapter((IMvxAndroidBindingContext)BindingContext);
            // The adapter must be attached before Bind(set) runs, since that method binds to
            // _adapter.
            FindViewById<MvxRecyclerView>(Resource.Id.AccountOptionRecyclerView).SetAdapter(_adapter);
        }

        protected override void SetupColors()
        {
            FragmentView.SetBackgroundColor("primaryBackgroundColor");
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<AccountOptionsViewModel>, AccountOptionsViewModel> set)
        {
            // Only the item list is bound; this adapter has no ItemClick binding.
            set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.AccountOptions);
        }
    }
}
