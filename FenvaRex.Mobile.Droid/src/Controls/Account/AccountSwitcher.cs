/*
 * A ConstraintLayout control that shows an account's username, number, contract type and account
 * type, plus an expand icon, all driven by MvvmCross bindings. The constructor inflates the layout
 * and, in the callback, looks up the child views, applies theme colours, then hands Bind to
 * DelayBind so the bindings are created through the binding context. Order matters:
 * InitializeFields must run first because SetupViewProperties and Bind dereference the fields it
 * sets. Dispose clears the bindings.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Account;

namespace FenvaRex.Mobile.Droid.Controls.Account
{
    public class AccountSwitcher : AndroidX.ConstraintLayout.Widget.ConstraintLayout, IMvxBindingContextOwner
    {
        private ImageView _accountIcon;
        private ImageView _expandIcon;
        private CiTextView _accountUsernameLabel;
        private CiTextView _accountNumberLabel;
        private ContractTypeTextView _contractTypeTextView;
        private CiTextView _accountTypeTextView;

        public AccountSwitcher(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.control_account_switcher, () =>
            {
                InitializeFields();
                SetupViewProperties();
                this.DelayBind(Bind);
            });
        }

        /// <summary>
        /// Runtime constructor for wrapping an existing Java peer; it skips layout inflation, so
        /// the view fields stay null on this path.
        /// </summary>
        protected AccountSwitcher(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [MvxSetToNullAfterBinding]
        public object DataContext { get => BindingContext?.DataContext; set { if (BindingContext is not null) BindingContext.DataContext = value; } }

        public IMvxBindingContext BindingContext { get; set; }

        protected override void Dispose(bool disposing)
        {
            // Bindings are cleared only on explicit disposal, not when finalized.
            if (disposing)
            {
                this.ClearAllBindings();
            }
            base.Dispose(disposing);
        }

        private void SetupViewProperties()
        {
            _accountIcon.ImageTintList = ColorStateListHelper.CreateWith("cfoAccountIconColor");
            _expandIcon.ImageTintList = ColorStateListHelper.CreateWith("cfoExpandingIconColor");
            StyleAccountTypeLabel();
        }

        private void StyleAccountTypeLabel()
        {
            // Leaves the label's background untouched when it is null or not a GradientDrawable.
            if (_accountTypeTextView.Background is not GradientDrawable background) return;
            // The theme colour replaces only the drawable's fill, so the layout's shape for the
            // label is kept.
            var backgroundColor = ThemeRepositoryLocator.Repository["accountListAccountTypeBackgroundColor"].ToAndroidColor();
            background.SetColor(backgroundColor);
        }

        private void Bind()
        {
            var bindingSet = this.CreateBindingSet<AccountSwitcher, IAccountSwitcherPO>();

            bindingSet
                .Bind(_accountUsernameLabel)
                .For(v => v.Text)
                .To(po => po.AccountUsername);

            bindingSet
                .Bind(_accountNumberLabel)
                .For(v => v.Text)
                .To(po => po.AccountNumber);

            bindingSet
                .Bind(_contractTypeTextView)
                .For(v => v.ContractType)
                .To(po => po.ContractType);

            bindingSet
                .Bind(_accountTypeTextView)
                .For(v => v.Text)
                .To(po => po.AccountType);

            // Same source as the text binding above; the converter hides the label when
            // AccountType is null or empty, so an empty badge is never shown.
            bindingSet
                .Bind(_accountTypeTextView)
                .For(v => v.Visibility)
                .To(po => po.AccountType)
                .WithConversion(new MvxVisibilityValueConverter());

            // true shows the expand icon and false hides it, so the icon only appears when the
            // account can be expanded.
            bindingSet
                .Bind(_expandIcon)
                .For(v => v.Visibility)
                .To(po => po.ExpandEnabled)
                .WithConversion(new MvxVisibilityValueConverter());

            // Nothing in the set takes effect until Apply runs; leaving it out silently disables
            // every binding above.
            bindingSet.Apply();
        }

        private void InitializeFields()
        {
            // Each lookup returns null if the id is missing from control_account_switcher, which
            // would make later styling or binding throw.
            _accountIcon = FindViewById<ImageView>(Resource.Id.img_account_icon);
            _expandIcon = FindViewById<ImageView>(Resource.Id.control_account_switcher_expand_image);
            _accountUsernameLabel = FindViewById<CiTextView>(Resource.Id.control_account_switcher_account_username_textview);
            _accountNumberLabel = FindViewById<CiTextView>(Resource.Id.control_account_switcher_account_number_textview);
            _contractTypeTextView = FindViewById<ContractTypeTextView>(Resource.Id.control_account_switcher_contract_type_textview);
            _accountTypeTextView = FindViewById<CiTextView>(Resource.Id.control_account_switcher_account_type_textview);
        }
    }
}
