/*
 * Declares the take-profit accordion row as a CiAccordion subclass, registered under its class
 * name for Objective-C and the designer. It overrides the base's title, subtitle, divider, switch
 * and key properties as get-only members, and exposes ProfitLoss to callers. Unlike the stop-loss
 * row, it has one profit-loss input and no segmented control, so it keeps no focus state.
 */
using System.ComponentModel;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.Accordion
{
    /// <inheritdoc />
    [Register("CiTakeProfitAccordionView")]
    [DesignTimeVisible(true)]
    public class CiTakeProfitAccordionView : CiAccordion
    {
        public static readonly UINib Nib;

        /// <inheritdoc />
        public override UILabel TitleLabelBase { get; }

        /// <inheritdoc />
        public override UILabel SubTitleLabelBase { get; }

        /// <inheritdoc />
        public override UIView TopDividerView { get; }

        /// <inheritdoc />
        public override UIView BottomDividerView { get; }

        /// <inheritdoc />
        public override CiSwitch SwitchView { get; }

        /// <inheritdoc />
        public override Foundation.NSString Key { get; }

        public CiProfitLossTextInput ProfitLoss { get; }

        /// <inheritdoc />
        public override void SetColors()
        {
        }

        /// <inheritdoc />
        public override void SetConstraintsAccordingToSwitchPosition()
        {
        }

        /// <inheritdoc />
        protected override void Bind()
        {
        }

        /// <summary>
        /// The Outlet attribute exposes each property to the Objective-C runtime, so the nib loader
        /// can connect it when the view loads. Private access keeps these views and constraints
        /// away from other C# code.
        /// </summary>
        [Outlet]
        private NSLayoutConstraint BottomConstraint { set; get; }

        [Outlet]
        private UIView BottomDivider { set; get; }

        [Outlet]
        private CiProfitLossTextInput CiProfitLossTextInput { set; get; }

        [Outlet]
        private UIView Container { set; get; }

        [Outlet]
        private UIView InfoView { set; get; }

        [Outlet]
        private UILabel SubtitleLabel { set; get; }

        [Outlet]
        private CiSwitch Switch { set; get; }

        [Outlet]
        private NSLayoutConstraint TitleBottomContainerConstraint { set; get; }

        [Outlet]
        private UILabel TitleLabel { set; get; }

        [Outlet]
        private NSLayoutConstraint TitleSubtitleMiddleConstraint { set; get; }

        [Outlet]
        private UIView TopDivider { set; get; }

        [Outlet]
        private CiProfitLossTextInput ViewToExpand { set; get; }

        [Outlet]
        private NSLayoutConstraint ViewToExpandHeightConstraint { set; get; }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
