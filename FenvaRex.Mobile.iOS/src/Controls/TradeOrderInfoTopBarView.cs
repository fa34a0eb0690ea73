/*
 * A title bar built on TitleViewBase; its overrides give the base class the nib name and the left
 * and right margin constraints from this view's outlets. XibLoad runs the base load first, so the
 * outlets are connected before Bind runs.
 */
using Foundation;
using UIKit;
using MvvmCross.Platforms.Ios.Binding.Views;

using FenvaRex.Mobile.iOS.Controls.Base;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("TradeOrderInfoTopBarView")]
    public class TradeOrderInfoTopBarView : TitleViewBase
    {
        [Outlet]
        private NSLayoutConstraint LeftMarginConstraint { set; get; }

        [Outlet]
        private NSLayoutConstraint RightMarginConstraint { set; get; }

        protected override string NibName { get { return "TradeOrderInfoTopBarView"; } }

        /// <summary>
        /// Returns the outlet directly, so the value is null until the nib has loaded.
        /// </summary>
        protected override NSLayoutConstraint HeaderLeftMarginConstraint { get { return LeftMarginConstraint; } }

        protected override NSLayoutConstraint HeaderRightMarginConstraint { get { return RightMarginConstraint; } }

        [Outlet]
        private TradeOrderInfoChangeableView TradeOrderInfoChangeableView { set; get; }

        protected override void XibLoad()
        {
            base.XibLoad();
            Bind();
        }

        private void Bind()
        {

        }

        private void ReleaseDesignerOutlets()
        {

        }

    }
}
