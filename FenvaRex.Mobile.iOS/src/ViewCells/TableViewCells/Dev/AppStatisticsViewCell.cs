/*
 * A nib-loaded table cell for a developer screen, wrapping a single CiOption outlet that is
 * disposed when the outlets are released.
 */
using FenvaRex.Mobile.iOS.Controls;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Dev
{
    [Register("AppStatisticsViewCell")]
    public class AppStatisticsViewCell : MvxTableViewCell
    {
        // Fields
        public static readonly NSString Key = new NSString("AppStatisticsViewCell");
        /// <summary>
        /// The nib name matches the registered class name, so the table can register and dequeue
        /// the cell with Key and Nib.
        /// </summary>
        public static readonly UINib Nib = UINib.FromName("AppStatisticsViewCell", NSBundle.MainBundle);
        [Outlet]
        CiOption Option { get; set; }

        // Constructor
        protected AppStatisticsViewCell(IntPtr handle)
            : base(handle)
        {
        }

        // Methods
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
        
        /// <summary>
        /// The null check makes this safe to call more than once; each outlet is disposed and then
        /// cleared.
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
