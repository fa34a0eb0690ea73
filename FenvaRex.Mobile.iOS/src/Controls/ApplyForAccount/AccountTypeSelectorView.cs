/*
 * Builds an account type selector by loading its layout from a nib and pinning it to all four
 * edges, then styles its labels and binds them to an ApplyForAccountDetailsViewModel. Every
 * constructor runs Initialize, which calls XibLoad, and XibLoad calls StyleViews only after the
 * nib view is in place, because styling reads the outlets that the nib load fills in. The selector
 * gets two fixed options, while its style, localization provider, title and description come from
 * bindings.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using FenvaRex.Mobile.Core.ViewModels.ViewModules.ApplyForAccount;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utilities.Converters;

using Foundation;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;

using UIKit;

using static FenvaRex.Mobile.Core.FormFieldConstants.FormFieldsConstants;

namespace FenvaRex.Mobile.iOS.Controls.ApplyForAccount
{
    [Register(nameof(AccountTypeSelectorView)), DesignTimeVisible(true)]
    public class AccountTypeSelectorView : MvxView
    {
        public AccountTypeSelectorView()
        {
            Initialize();
        }

        public AccountTypeSelectorView(RectangleF bounds) : base(bounds)
        {
            Initialize();
        }

        public static readonly UINib Nib = UINib.FromName(nameof(AccountTypeSelectorView), NSBundle.MainBundle);

        public static readonly NSString Key = new NSString(nameof(AccountTypeSelectorView));

        public AccountTypeSelectorView(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        [Outlet]
        private CiLabel AccountTypeDescription { get; set; }

        [Outlet]
        private CiSelector AccountTypeSelector { get; set; }

        [Outlet]
        private CiLabel AccountTypeTitle { get; set; }

        private void Initialize()
        {
            XibLoad();
        }

        private void XibLoad()
        {
            // This instantiation has no owner and serves only to inspect what the nib contains;
            // the objects it creates are not kept.
            var itemSource = Nib?.Instantiate(null, null);

            // Returns without adding anything when the nib yields an empty array or its first
            // object is not a UIView, so StyleViews is not reached and the outlets stay unset.
            if (itemSource?.Length == 0 || !(itemSource[0] is UIView))
            {
                return;
            }

            // Instantiating again with this view as owner connects the nib's outlets to the Outlet
            // properties below, which the first instantiation could not do.
            var actualView = (UIView)Nib.Instantiate(this, null)[0];
            // Turning off autoresizing-mask translation leaves the four anchor constraints below
            // as the only rules for the loaded view's frame, avoiding conflicts with generated
            // constraints.
            actualView.TranslatesAutoresizingMaskIntoConstraints = false;

            AddSubview(actualView);

            // Pinning all four edges makes the loaded view follow this view's size exactly.
            NSLayoutConstraint.ActivateConstraints(new[]
            {
                actualView.TopAnchor.ConstraintEqualTo(TopAnchor),
                actualView.LeadingAnchor.ConstraintEqualTo(LeadingAnchor),
                actualView.BottomAnchor.ConstraintEqualTo(BottomAnchor),
                actualView.TrailingAnchor.ConstraintEqualTo(TrailingAnchor),
            });

            // StyleViews must run after the nib load, since it dereferences every outlet.
            StyleViews();
        }

        private void StyleViews()
        {
            var selectorValueConverter = new AccountTypeSelectorStyleValueConverter();

            AccountTypeTitle.ApplyStyleName(AssetConstants.RegularMediumBlack);
            AccountTypeDescription.ApplyStyleName(AssetConstants.RegularMediumGrey);

            // The selector always gets these two options, individual first and corporate second.
            AccountTypeSelector.Options = new string[]
            {
                Constants.FormFieldsConstants.FormFieldsAccountTypeSelectorViewConstant.OPTION_INDIVIDUAL,
                Constants.FormFieldsConstants.FormFieldsAccountTypeSelectorViewConstant.OPTION_CORPORATE
            };

            // An existing AdditionalView is kept; a new empty view is created only when none is
            // set, so the next line always has a view to read its background color from.
            AccountTypeSelector.AdditionalView = AccountTypeSelector.AdditionalView ?? new UIView();
            AccountTypeSelector.TintColor = AccountTypeSelector.AdditionalView.BackgroundColor;

            // Bindings in this set target ApplyForAccountDetailsViewModel and do not update
            // anything until Apply is called.
            var bindingSet = this.CreateBindingSet<AccountTypeSelectorView, ApplyForAccountDetailsViewModel>();

            // The "Style" target receives AccountType after it passes through the style value
            // converter, so the converter decides how each account type looks.
            bindingSet.Bind(AccountTypeSelector).For("Style").To(vm => vm.AccountType).WithConversion(selectorValueConverter);
            bindingSet.Bind(AccountTypeSelector).For("LocalizationProvider").To(vm => vm.AccountTypeLocalizationProvider);
            bindingSet.Bind(AccountTypeDescription).For(ResxLabels.Description).To(vm => vm.AccountTypeDescription);
            bindingSet.Bind(AccountTypeTitle).For(ResxLabels.Title).To(vm => vm.AccountTypeTitle);

            bindingSet.Apply();
        }

        /// <summary>
        /// Disposes each outlet and sets it to null, so calling this again skips outlets that are
        /// already released.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (AccountTypeSelector != null)
            {
                AccountTypeSelector.Dispose();
                AccountTypeSelector = null;
            }

            if (AccountTypeDescription != null)
            {
                AccountTypeDescription.Dispose();
                AccountTypeDescription = null;
            }

            if (AccountTypeTitle != null)
            {
                AccountTypeTitle.Dispose();
                AccountTypeTitle = null;
            }
        }
    }
}
