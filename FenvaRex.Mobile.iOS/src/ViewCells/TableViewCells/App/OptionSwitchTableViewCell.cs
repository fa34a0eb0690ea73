/*
 * Table cell with an option control and a separator, whose leading inset depends on whether it
 * shows a primary or a secondary option. Setting IsSecondaryOption moves the left margin
 * constraint between two fixed values, so that setter may run only once the nib has connected the
 * constraint.
 */
using System;
using FenvaRex.Mobile.iOS.Controls;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.App
{
    [Register(nameof(OptionSwitchTableViewCell))]
    public class OptionSwitchTableViewCell : MvxTableViewCell
    {
        #region [Constants]

        /// <summary>
        /// Leading insets in points for primary and secondary options; the secondary inset is twice
        /// the primary one.
        /// </summary>
        private const int PrimaryLeftMargin = 16;
        private const int SecondaryLeftMargin = 32;

        #endregion

        #region [Variables]

        public static readonly NSString Key = new NSString(nameof(OptionSwitchTableViewCell));
        public static readonly UINib Nib;
        private bool _isSecondaryOption;

        private NSLayoutConstraint _leftMarginConstraint;
        private CiOption _option;
        private UIView _separator;

        #endregion

        #region [Life Cycle]

        protected OptionSwitchTableViewCell(IntPtr handle) : base(handle) { }

        public bool IsSecondaryOption
        {
            // Write-only: true sets the constraint constant to 32 and false sets it to 16. It
            // throws NullReferenceException if called before the LeftMarginConstraint outlet is
            // set.
            set
            {
                _leftMarginConstraint.Constant = value ? SecondaryLeftMargin : PrimaryLeftMargin;
                _isSecondaryOption = value;
            }
        }

        public override void AwakeFromNib()
        {
            // Lets the base class finish its own nib setup before this cell runs its styling step.
            base.AwakeFromNib();

            SetStyles();
        }

        #endregion

        #region [Private]

        private void SetStyles()
        {
        }

        private void ApplyBindings()
        {
        }

        #endregion

        #region [Outlets]

        [Outlet]
        private NSLayoutConstraint LeftMarginConstraint { set => _leftMarginConstraint = value; }

        [Outlet]
        private CiOption Option { set => _option = value; }

        [Outlet]
        private UIView Separator { set => _separator = value; }

        private void ReleaseDesignerOutlets()
        {
        }

        #endregion
    }
}
