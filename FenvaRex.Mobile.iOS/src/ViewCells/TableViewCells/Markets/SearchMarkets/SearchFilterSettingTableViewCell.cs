/*
 * A nib-loaded search filter row holding one CiOption whose title is right-aligned after the nib
 * awakes. Its outlet is disposed and cleared on release.
 */
using FenvaRex.Mobile.iOS.Controls;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Markets.SearchMarkets
{
    [Register("SearchFilterSettingTableViewCell")]
    public class SearchFilterSettingTableViewCell : MvxTableViewCell
    {
        // Fields
        public static readonly NSString Key = new NSString("SearchFilterSettingTableViewCell");
        public static readonly UINib Nib = UINib.FromName("SearchFilterSettingTableViewCell", NSBundle.MainBundle);
        // UI labels/options
        [Outlet]
        CiOption Option { get; set; }

        // Constructor
        protected SearchFilterSettingTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        // Methods
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // Done after base.AwakeFromNib, when the Option outlet is connected; the right
            // alignment overrides whatever the nib set.
            Option.TitleLabel.TextAlignment = UITextAlignment.Right;
        }
        
        /// <summary>
        /// The null check lets this run more than once safely.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (Option != null)
            {
                Option.Dispose();
                Option = null;
            }
        }
    }
}
