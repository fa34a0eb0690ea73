/*
 * A disclaimer view with one wrapping label whose text is bound, through the language converter,
 * to the view model's two-side transactions-are-final string. InitLayoutAndContent creates and
 * pins the label, and Bind adds the label's binding before the base class bindings.
 */
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.iOS.Controls.Base;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Constants;
using Foundation;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Localization;
using System;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("TransactionsAreFinalDisclaimerView")]
    public class TransactionsAreFinalDisclaimerView : DisclaimerView
    {
        private CiLabel _transactionsAreFinalLabel;

        public TransactionsAreFinalDisclaimerView() : base()
        {
        }

        protected internal TransactionsAreFinalDisclaimerView(IntPtr handle) : base(handle)
        {
        }

        public override void Bind<T>(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, T> set, T viewModel)
        {
            // Reads _transactionsAreFinalLabel, so InitLayoutAndContent must have run before Bind.
            set.Bind(_transactionsAreFinalLabel).For(label => label.Text).To(vm => vm.Transactions_2SideTransactionsAreFinal).WithConversion(AppServices.Resolve<IValueConverterProvider>().GetValueConverter<MvxLanguageConverter>());

            base.Bind(set, viewModel);
        }

        protected override void InitLayoutAndContent()
        {
            var itemLabel = new CiLabel();
            // Zero lines lets the label wrap onto as many lines as its text needs.
            itemLabel.Lines = 0;
            itemLabel.Style = CiLabelStyleRawValues.TransactionsAreFinalLabelStyle;
            _transactionsAreFinalLabel = itemLabel;
            this.AddSubview(_transactionsAreFinalLabel);
            // The label sits 5 points below the top, its bottom is hooked to the parent as a
            // maximum, and it has 14-point insets on each side.
            _transactionsAreFinalLabel.HookToParentAtTop(this, 5);
            _transactionsAreFinalLabel.HookToParentBottomAsMax(this);
            _transactionsAreFinalLabel.HorizontalFill(this, 14, 14);
        }
    }
}
