/*
 * Table cell from a nib with one label outlet; AwakeFromNib hands over to SetLabelsStyle once
 * UIKit has connected that label.
 */
using System;
using FenvaRex.Mobile.iOS.Styles;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common
{
    [Register(nameof(SimpleTextViewCell))]
    public class SimpleTextViewCell : MvxTableViewCell
    {
        #region [Variables]

        public static readonly NSString Key = new NSString(nameof(SimpleTextViewCell));
        public static readonly UINib Nib;

        private CiLabel _textLabel;
        #endregion

        #region [Life Cycle]

        protected SimpleTextViewCell(IntPtr handle) : base(handle) { }

        public override void AwakeFromNib()
        {
            SetLabelsStyle();
        }

        #endregion

        #region [Outlets]

        /// <summary>
        /// The nib loader writes the connected label through this setter into _textLabel; there is
        /// no getter, so the cell reads the field instead.
        /// </summary>
        [Outlet]
        private CiLabel TextLabel { set => _textLabel = value; }

        private void ReleaseDesignerOutlets()
        {

        }

        #endregion

        #region [Private]

        private void SetLabelsStyle()
        {

        }

        #endregion
    }
}
