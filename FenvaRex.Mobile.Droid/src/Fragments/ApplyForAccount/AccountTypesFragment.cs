/*
 * Lists account types for selection and presents a header, a general description and a button that
 * starts the application. AccountTypesAdapter renders each type with the same row layout, each in
 * its own child binding context. BeforeBind finds the labels and the button and attaches the
 * adapter. Bind(set) then wires the list, item taps, texts, the description's visibility and the
 * start button to the view model.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.ViewHolders.ApplyForAccount;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;

namespace FenvaRex.Mobile.Droid.Fragments.ApplyForAccount
{
    /// <summary>
    /// The view type returned for each item is the row layout id, and GetItemLayoutId maps it
    /// straight back to that id.
    /// </summary>
    public sealed class AccountTypesAdapter : MvxRecyclerAdapter, IMvxTemplateSelector
    {
        public AccountTypesAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            ItemTemplateSelector = this;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        public int GetItemViewType(object forItemObject)
        {
            return Resource.Layout.account_type_item_view;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder); //creating a new binding context for the itemview.

            // Each row gets its own binding context so that a row's bindings stay separate from
            // the fragment's and from other rows.
            return new AccountTypeViewHolder(bindingContext.BindingInflate(viewType, parent, false), bindingContext);
        }
    }

    /// <summary>
    /// Same presentation as the account options screen: content_frame, right-slide animations in
    /// all four animation slots, and added to the back stack.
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
    [Register("fenvarex.mobile.droid.fragments.AccountTypesFragment")]
    public class AccountTypesFragment : FragmentBase<AccountTypesViewModel>
    {
        /// <summary>
        /// These view fields are null until BeforeBind runs and are read only in Bind(set).
        /// </summary>
        private AccountTypesAdapter _adapter;
        private CiTextView _generalDescriptionLabel;
        private CiTextView _selectAccountTypeLabel;
        private CiButton _startApplicationButton;
        protected override int FragmentId => Resource.Layout.account_types_view;
        protected override bool IsToolbarSeparatorVisible => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // FragmentView has to exist before Bind, because BeforeBind looks up child views
            // inside it.
            base.OnCreateView(inflater, container, savedInstanceState);

            Bind();

            return FragmentView;
        }

        protected override void BeforeBind()
        {
            _generalDescriptionLabel = this.FindViewById<CiTextView>(Resource.Id.GeneralDescriptionLabel);
            _selectAccountTypeLabel = this.FindViewById<CiTextView>(Resource.Id.SelectAccountTypeLabel);
            _startApplicationButton = this.FindViewById<CiButton>(Resource.Id.StartApplicationBtn);
            // The fragment's context is cast so the adapter can create Android child contexts for
            // its rows.
            _adapter = new AccountTypesAdapter((IMvxAndroidBindingContext)BindingContext);
            FindViewById<MvxRecyclerView>(Resource.Id.AccountTypeRecyclerView).SetAdapter(_adapter);
        }

        protected override void SetupColors()
        {
            FragmentView.SetBackgroundColor("primaryBackgroundColor");
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<AccountTypesViewModel>, AccountTypesViewModel> set)
        {
            set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.AccountTypes);
            // A tap on a row passes that row's item to AccountTypeSelectedCommand.
            set.Bind(_adapter).For(a => a.ItemClick).To(vm => vm.AccountTypeSelectedCommand);

            set.Bind(_generalDescriptionLabel)
               .For(a => a.Text)
               .To(vm => vm.GeneralDescriptionText);

            // The same text property also drives visibility: TextToVisibilityConverter turns
            // GeneralDescriptionText into the label's Visibility, with no converter parameter.
            set.Bind(_generalDescriptionLabel)
               .For(a => a.Visibility)
               .To(vm => vm.GeneralDescriptionText)
               .WithConversion<TextToVisibilityConverter>(null);

            set.Bind(_selectAccountTypeLabel)
               .For(a => a.Text)
               .To(vm => vm.SelectAccountTypeHeaderText);

            set.Bind(_startApplicationButton)
               .For(a => a.Text)
               .To(vm => vm.StartApplicationButtonText);

            // BindClick binds a tap on the button to StartApplicationCommand.
            set.Bind(_startApplicationButton)
               .For(a => a.BindClick())
               .To(vm => vm.StartApplicationCommand);
        }
    }
}
