/*
 * A nib-loaded developer option row with a text label and an arrow image, where the label gets its
 * developer style once the nib has awakened. Its outlets are disposed and cleared on release.
 */
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Dev
{
    [Register("DevOptionClickableTableViewCell")]
    public class DevOptionClickableTableViewCell : MvxTableViewCell
    {
        // Fields
        public static readonly NSString Key = new NSString("DevOptionClickableTableViewCell");
        public static readonly UINib Nib = UINib.FromName("DevOptionClickableTableViewCell", NSBundle.MainBundle);
        [Outlet]
        UIImageView ArrowImage { get; set; }

        [Outlet]
        CiLabel TextLabel { get; set; }

        // Constructor
        protected DevOptionClickableTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        // Methods
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // Styling runs after base.AwakeFromNib, once the nib has connected TextLabel; before
            // that the outlet would not be set.
            this.SetStyles();
        }

        private void SetStyles()
        {
            TextLabel.StylePreference = CiLabelStylePreference.DevOptions_Text;
        }
        
        /// <summary>
        /// Each outlet is disposed and set to null behind a null check, so repeated calls do
        /// nothing further.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (ArrowImage != null)
            {
                ArrowImage.Dispose();
                ArrowImage = null;
            }

            if (TextLabel != null)
            {
                TextLabel.Dispose();
                TextLabel = null;
            }
        }
    }
}
