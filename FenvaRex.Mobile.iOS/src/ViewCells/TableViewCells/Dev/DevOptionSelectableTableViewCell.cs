/*
 * A nib-loaded selectable developer option row that can be indented as a nested entry by moving
 * its leading constraint. The indent is tracked in a private flag, so repeated sets never stack
 * the offset.
 */
using FenvaRex.Mobile.iOS.Controls;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Dev
{
    [Register("DevOptionSelectableTableViewCell")]
    public class DevOptionSelectableTableViewCell : MvxTableViewCell
    {
        // Fields
        private bool _isNested;
        public static readonly NSString Key = new NSString("DevOptionSelectableTableViewCell");
        public static readonly UINib Nib = UINib.FromName("DevOptionSelectableTableViewCell", NSBundle.MainBundle);
        // UI labels/options
        [Outlet]
        CiOption Option { get; set; }

        /// <summary>
        /// The leading constraint whose Constant IsNested shifts to indent the row.
        /// </summary>
        [Outlet]
        NSLayoutConstraint StartConstraint { get; set; }

        // Constructor
        protected DevOptionSelectableTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        // Properties
        public bool IsNested
        {
            set
            {
                if (value != _isNested)
                {
                    // Shifts the constant by 16 points only when the nested state changes, so
                    // the indent is applied once and removed again for non-nested rows.
                    StartConstraint.Constant += value ? 16 : -16;
                }
                // The new state is stored after the comparison, so a row that goes false → true →
                // true → false gets +16, then no change, then −16 and ends at its nib value.
                _isNested = value;
        }
    }

        // Methods
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
        
        /// <summary>
        /// Both outlets are disposed and cleared behind null checks, so the constraint cannot be
        /// shifted after release.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (Option != null)
            {
                Option.Dispose();
                Option = null;
            }

            if (StartConstraint != null)
            {
                StartConstraint.Dispose();
                StartConstraint = null;
            }
        }
    }
}
