/*
 * Table cell, loaded from a nib, that holds a license type label, a package name label, a button
 * and a separator view. Once UIKit has connected these outlets, the cell styles only the button,
 * using the large Font Awesome icon style, and leaves the labels for other code to fill.
 */
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Domain.StyleConstants;
using FenvaRex.Mobile.iOS.AppStyling;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.App
{
    /// <summary>
    /// Registers the class with the Objective-C runtime under its own name, which is the custom
    /// class name a nib must use for UIKit to build this cell.
    /// </summary>
    [Register(nameof(LicenseTableViewCell))]
    public class LicenseTableViewCell : MvxTableViewCell
    {
        #region [Variables]

        public static readonly NSString Key = new NSString(nameof(LicenseTableViewCell));
        public static readonly UINib Nib;

        private CiLabel _licenseType;
        private CiButton _openLicenseUrlButton;
        private CiLabel _packageName;
        private UIView _separatorView;

        #endregion

        #region [Life Cycle]


        protected LicenseTableViewCell(IntPtr handle) : base(handle) { }

        /// <summary>
        /// UIKit sends this only after the nib has connected the outlets, which is why the button
        /// can be styled here and not in the handle constructor.
        /// </summary>
        public override void AwakeFromNib()
        {
            _openLicenseUrlButton.ApplyIPOStyle(AppStyleConstants.FontAwesomeIconLargeIPO);
        }

        #endregion

        #region [Outlets]

        /// <summary>
        /// Outlet setters are write-only: the nib loader assigns each connected view here, and the
        /// cell reads only the backing fields.
        /// </summary>
        [Outlet]
        private CiLabel LicenseType { set => _licenseType = value; }

        [Outlet]
        private CiButton OpenLicenseUrlButton { set => _openLicenseUrlButton = value; }

        [Outlet]
        private CiLabel PackageName { set => _packageName = value; }

        [Outlet]
        private UIView SeparatorView { set => _separatorView = value; }

        private void ReleaseDesignerOutlets()
        {
        }

        #endregion
    }
}
