/*
 * Collection view cell for a top-bar title whose width follows its text: setting Text measures the
 * string, resizes the cell frame to fit, and then shows the text in TitleLabel.
 */
using System;
using UIKit;
using Foundation;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Cory.Infrastructure;
using UIKit;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Constants;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Base
{
    [Register(nameof(TopBarFlexibleWidthTitleCollectionViewCell))]
    public class TopBarFlexibleWidthTitleCollectionViewCell : MvxCollectionViewCell
    {
        #region Properties
        public string Text
        {
            set
            {
                // Passed to StringHelper.AddExtraMargin, so the string is padded before it is
                // measured and the cell comes out wider than the bare text.
                const int extraTextMargin = 32;
                var textWidth = value.GetUIFont().GetStringSize(StringHelper.AddExtraMargin(value,extraTextMargin)).Width;
                // Keeps the frame's origin and height and never goes below
                // TopBarConstants.MinimumTextWidth: a short title that measures under that minimum
                // gets the minimum width, while a longer title gets its measured width.
                Frame = new CoreGraphics.CGRect(Frame.X, Frame.Y, Math.Max(TopBarConstants.MinimumTextWidth, textWidth), Frame.Height);
                TitleLabel.Text = value;
            }
        }

        #endregion

        #region Outlets
        
        [Outlet]
        UIView MainView { get; set; }

        [Outlet]
        CiLabel TitleLabel { get; set; }

        #endregion

        #region View

        public override void AwakeFromNib() { }

        #endregion

        #region View helper

        void ReleaseDesignerOutlets() { }

        #endregion
    }
}
