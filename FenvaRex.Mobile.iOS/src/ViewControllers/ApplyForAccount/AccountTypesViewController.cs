/*
 * MvvmCross view controller for an account-types screen. Designer outlets are stored through
 * write-only properties marked Outlet. Bind connects visibility, styled text and a command to
 * AccountTypesViewModel, and StyleViews applies fixed styles through constant bindings.
 * ViewWillAppear shows the navigation bar and adds a back button before calling the base.
 * ReleaseDesignerOutlets disposes the stored views and clears the fields.
 */
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.ApplyForAccount
{
    /// <summary>
    /// Registers the class with the Objective-C runtime under its own name, so a storyboard or nib
    /// can refer to it.
    /// </summary>
    [Register(nameof(AccountTypesViewController))]
    public class AccountTypesViewController : ViewControllerBase<AccountTypesViewModel>
    {
        #region Backing Fields

        private CiStackView _accountTypesStackView;
        private UIView _containerView;
        private CiLabel _generalDescriptionLabel;
        private CiLabel _selectAccountTypeLabel;
        private UIView _separatorView;
        private CiButton _startApplicationButton;

        /// <summary>
        /// The runtime sets these properties when the interface file loads. Each setter only stores
        /// the view in its field.
        /// </summary>
        [Outlet]
        private CiStackView AccountTypesStackView { set => _accountTypesStackView = value; }

        [Outlet]
        private UIView ContainerView { set => _containerView = value; }

        [Outlet]
        private CiLabel GeneralDescriptionLabel { set => _generalDescriptionLabel = value; }

        [Outlet]
        private CiLabel SelectAccountTypeLabel { set => _selectAccountTypeLabel = value; }

        [Outlet]
        private UIView SeparatorView { set => _separatorView = value; }

        [Outlet]
        private CiButton StartApplicationButton { set => _startApplicationButton = value; }

        #endregion

        /// <summary>
        /// The null-conditional calls skip outlets that were never connected. Clearing the fields
        /// afterwards keeps disposed views from being used again.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            _accountTypesStackView?.Dispose();
            _containerView?.Dispose();
            _generalDescriptionLabel?.Dispose();
            _selectAccountTypeLabel?.Dispose();
            _separatorView?.Dispose();
            _startApplicationButton?.Dispose();

            _accountTypesStackView = null;
            _containerView = null;
            _generalDescriptionLabel = null;
            _selectAccountTypeLabel = null;
            _separatorView = null;
            _startApplicationButton = null;
        }

        public override void ViewWillAppear(bool animated)
        {
            // Shows the bar with the same animation flag as the appearance, then adds the back
            // button before the base class runs its own logic.
            NavigationController.SetNavigationBarHidden(false, animated);
            AddBackButtonToNavigationBar();

            base.ViewWillAppear(animated);
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, AccountTypesViewModel> set)
        {
            set.Bind(_accountTypesStackView).For(c => c.Visibility).To(vm => vm.IsShowAccountTypesSelected);
            // A plain UIView has no Visibility property, so the binding target is named by string
            // here instead of a lambda.
            set.Bind(_containerView).For("Visibility").To(vm => vm.IsShowGeneralDescriptionSelected);
            set.Bind(_generalDescriptionLabel).For(c => c.StyledText).To(vm => vm.Description);
            set.Bind(_selectAccountTypeLabel).For(c => c.StyledText).To(vm => vm.SelectAccountTypeDescription);
            // Tapping the button runs ContinueToOpenAccountCommand from the view model.
            set.Bind(_startApplicationButton).For(c => c.Command).To(vm => vm.ContinueToOpenAccountCommand);
        }

        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, AccountTypesViewModel> set)
        {
            // ToConstant applies a fixed value rather than tracking a view-model property.
            set.Bind(_generalDescriptionLabel).For(c => c.CiDetailOption).ToConstant(CiLabelDetailOptions.Strong);
            set.Bind(_selectAccountTypeLabel).For(c => c.CiDetailOption).ToConstant(CiLabelDetailOptions.Strong);
            set.Bind(_startApplicationButton).For(c => c.CiStyle).ToConstant(CiButtonStyle.CallToAction);
            // Keeps the separator visible whatever the designer file sets.
            set.Bind(_separatorView).For(c => c.Hidden).ToConstant(false);
        }
    }
}
