/*
 * A nib-loaded developer row showing a key and, when it has been overwritten, the overwritten
 * value. HasOverwrite is the single switch. It shows or hides the value label, turns the centering
 * constraint on or off, and picks the key label's colour. Its outlets are disposed and cleared on
 * release.
 */
using FenvaRex.Mobile.Application.BusinessLogic.Helpers;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Dev
{
    [Register("KVPSpoofingTableViewCell")]
    public class KVPSpoofingTableViewCell : MvxTableViewCell
    {
        // Fields
        private bool _hasOverwrite;
        public static readonly NSString Key = new NSString("KVPSpoofingTableViewCell");
        public static readonly UINib Nib = UINib.FromName("KVPSpoofingTableViewCell", NSBundle.MainBundle);

        // Constructor
        protected KVPSpoofingTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        // Properties
        public bool HasOverwrite
        {
            // Setting true shows OverwrittenValueLabel, activates CenterConstraint and gives
            // KeyLabel the orange styling colour. Setting false hides the label, deactivates the
            // constraint and restores the regular label text colour.
            set
            {
                _hasOverwrite = value;
                OverwrittenValueLabel.Hidden = !_hasOverwrite;
                if (_hasOverwrite)
                {
                    CenterConstraint.Active = true;
                    KeyLabel.TextColor = StylingColors.CitySmallbandPrimaryOrange;
                }
                else
                {
                    CenterConstraint.Active = false;
                    KeyLabel.TextColor = StylingColors.CitySmallbandLabelText;
                }
            }
        }

        [Outlet]
        UIImageView BinIcon { get; set; }

        /// <summary>
        /// Toggled through Active rather than its constant, so it only takes part in layout while
        /// an overwrite is shown.
        /// </summary>
        [Outlet]
        NSLayoutConstraint CenterConstraint { get; set; }

        [Outlet]
        UILabel KeyLabel { get; set; }

        [Outlet]
        UILabel OverwrittenValueLabel { get; set; }

        [Outlet]
        UIView RemoveView { get; set; }

        // Methods
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
        
        /// <summary>
        /// Every outlet is disposed and set to null behind a null check, so the method can run
        /// again without touching released objects.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (BinIcon != null)
            {
                BinIcon.Dispose();
                BinIcon = null;
            }

            if (CenterConstraint != null)
            {
                CenterConstraint.Dispose();
                CenterConstraint = null;
            }

            if (KeyLabel != null)
            {
                KeyLabel.Dispose();
                KeyLabel = null;
            }

            if (OverwrittenValueLabel != null)
            {
                OverwrittenValueLabel.Dispose();
                OverwrittenValueLabel = null;
            }

            if (RemoveView != null)
            {
                RemoveView.Dispose();
                RemoveView = null;
            }
        }
    }
}
