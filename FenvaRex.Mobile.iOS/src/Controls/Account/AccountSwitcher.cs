/*
 * A nib-backed view shows the current account title with an expand icon and binds both to a client
 * account view model. When the nib awakens, it sets its accessibility strings, adds the nib
 * content as a subview and then builds one binding set. In that set, every label and icon property
 * follows a single title property through converters, and the container's visibility follows a
 * separate flag.
 */
using System;

using FenvaRex.Mobile.iOS.Styles;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utilities.Converters;
using FenvaRex.Mobile.iOS.Utilities.TapGestures;
using FenvaRex.Mobile.iOS.ViewControllers.ClientAccount;

using Foundation;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;

using UIKit;

namespace FenvaRex.Mobile.iOS.Controls.Account
{
    /// <summary>
    /// Registering under the class name lets nibs and storyboards create this view by name.
    /// </summary>
    [Register(nameof(AccountSwitcher))]
    public class AccountSwitcher : MvxView
    {
        [Outlet]
        private CiLabel _accountLabel { get; set; }
        [Outlet]
        private UIStackView _container { get; set; }
        [Outlet]
        private UIImageView _expandIcon { get; set; }

        #region Constructors
        /// <summary>
        /// Used when the native object already exists, as when the view is loaded from a nib.
        /// </summary>
        public AccountSwitcher(IntPtr handle) : base(handle)
        {
        }

        public AccountSwitcher() : base()
        {
        }
        #endregion

        #region UIView
        /// <summary>
        /// Initialize must run before Bind because the bindings target controls that come from the
        /// nib.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            Initialize();
            Bind();
        }
        #endregion

        #region private methods
        private void Initialize()
        {
            // The same screen constant serves as both identifier and label.
            AccessibilityIdentifier = ClientAccountScreen.ChangeAccountSelector;
            AccessibilityLabel = ClientAccountScreen.ChangeAccountSelector;

            AddSubview(this.CreateFromNib());
        }

        private void Bind()
        {
            // The set targets ClientAccountViewModel, so the bindings resolve only when the data
            // context is of that type.
            var set = this.CreateBindingSet<AccountSwitcher, Core.ViewModels.ClientAccount.ClientAccountViewModel>();

            // Selecting an account runs the view model's InAppMessagingCommand.
            set.Bind(this).For("SelectAccountCommand").To(vm => vm.InAppMessagingCommand);
            // All label and icon properties derive from AccountLabelTitle through converters; the
            // label shows only its first word.
            set.Bind(_accountLabel).For(m => m.StringValue).To(vm => vm.AccountLabelTitle).WithConversion(new FirstWordConverter());
            set.Bind(_accountLabel).For(m => m.TextColor).To(vm => vm.AccountLabelTitle).WithConversion(AccountSelectorTextColorConverter.Instance);
            // The font and image targets are given as strings, so they must match property names
            // on the label and image view.
            set.Bind(_accountLabel).For("Font").To(vm => vm.AccountLabelTitle).WithConversion(AccountTitleStyleConverter.Instance);
            set.Bind(_expandIcon).For("Image").To(vm => vm.AccountLabelTitle).WithConversion(AccountExpandIconTitleConverter.Instance);
            set.Bind(_expandIcon).For(x => x.TintColor).To(vm => vm.AccountLabelTitle).WithConversion(AccountExpandIconColorConverter.Instance);
            // The container is hidden when IsSelectorVisible is false.
            set.Bind(_container).For(v => v.Hidden).To(vm => vm.IsSelectorVisible).WithConversion<InvertedBooleanVisibilityConverter>();

            // None of the bindings above take effect until Apply runs.
            set.Apply();
        }
        #endregion
    }
}
