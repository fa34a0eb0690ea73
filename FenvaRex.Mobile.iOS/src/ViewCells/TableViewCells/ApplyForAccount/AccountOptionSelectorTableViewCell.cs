/*
 * Table cell for one account option in the account application flow, with name and description
 * labels, an apply button, a container view and a separator. Once the nib has connected its
 * outlets, AwakeFromNib runs StyleViews to apply the account setup named styles. The name label is
 * left unstyled here.
 */
using System;
using FenvaRex.Mobile.iOS.Styles.NamedStyles.AccountSetup;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.ApplyForAccount
{
    [Register(nameof(AccountOptionSelectorTableViewCell))]
    public class AccountOptionSelectorTableViewCell : MvxTableViewCell
    {
        #region [Variables]

        public static readonly NSString Key = new NSString(nameof(AccountOptionSelectorTableViewCell));
        public static readonly UINib Nib;

        private CiLabel _accountDescriptionLabel;
        private CiLabel _accountNameLabel;
        private CiButton _applyForAccountButton;
        private UIView _containerView;
        private UIView _separatorView;

        #endregion

        #region [Life Cycle]


        protected AccountOptionSelectorTableViewCell(IntPtr handle) : base(handle)
        { }

        public override void AwakeFromNib()
        {
            StyleViews();
        }

        #endregion

        #region [Outlets]

        [Outlet]
        private CiLabel AccountDescriptionLabel { set => _accountDescriptionLabel = value; }

        [Outlet]
        private CiLabel AccountNameLabel { set => _accountNameLabel = value; }

        [Outlet]
        private CiButton ApplyForAccountButton { set => _applyForAccountButton = value; }

        [Outlet]
        private UIView ContainerView { set => _containerView = value; }

        [Outlet]
        private UIView SeparatorView { set => _separatorView = value; }

        /// <summary>
        /// Each outlet is disposed only if it was connected, and then its field is cleared, so this
        /// can run with some outlets unset, and a second call does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            _accountDescriptionLabel?.Dispose();
            _accountDescriptionLabel = null;
            _accountNameLabel?.Dispose();
            _accountNameLabel = null;
            _applyForAccountButton?.Dispose();
            _applyForAccountButton = null;
            _containerView?.Dispose();
            _containerView = null;
            _separatorView?.Dispose();
            _separatorView = null;
        }
        #endregion

        #region [Private]

        /// <summary>
        /// Expects the nib to have connected the four outlets it reads. The container's rounded
        /// corners take the radius of the AccountOptionContainerViewBorderRadiusOn style, and the
        /// separator takes its colour from AccountOptionCellSeparator.
        /// </summary>
        private void StyleViews()
        {
            _applyForAccountButton.SetStyle(AccountSetupButtonStyles.AccountOptionOn);

            _containerView.Layer.CornerRadius = AccountSetupViewStyles.AccountOptionContainerViewBorderRadiusOn.Radius;

            _accountDescriptionLabel.SetStyle(AccountSetupTextStyles.AccountOptionDescription);

            _separatorView.BackgroundColor = AccountSetupViewStyles.AccountOptionCellSeparator.Color;
        }

        #endregion
    }
}
