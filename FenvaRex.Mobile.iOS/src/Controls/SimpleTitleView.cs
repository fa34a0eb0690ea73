/*
 * A title view loaded from a nib. It passes its two margin constraints and its nib name to the
 * base class, and shows a plain string title in its label. Title writes straight into the
 * TitleLabel outlet, so it can only be set after the nib has connected the outlets.
 */
namespace FenvaRex.Mobile.iOS.Controls
{
    using FenvaRex.Mobile.Core.ViewModels;
    using FenvaRex.Mobile.iOS.Controls.Base;
    using FenvaRex.Mobile.iOS.UILibrary;
    using Foundation;
    using MvvmCross.Platforms.Ios.Binding;
    using UIKit;
    using FenvaRex.Mobile.Core.Models.FormattedText;

    [Register(nameof(SimpleTitleView))]
    public class SimpleTitleView : TitleViewBase
    {
        public FormattedText TitleFormatted
        {
            set
            {
            }
        }
        public string Title
        {
            set
            {
                TitleLabel.Text = value;
            }
        }

        /// <summary>
        /// Gives the base class the nib's left and right margin constraints under its header-margin
        /// names.
        /// </summary>
        protected override NSLayoutConstraint HeaderLeftMarginConstraint => LeftMarginConstraint;

        protected override NSLayoutConstraint HeaderRightMarginConstraint => RightMarginConstraint;

        /// <summary>
        /// The nib shares the class name, and the three outlets below are connected from that nib.
        /// </summary>
        protected override string NibName => nameof(SimpleTitleView);

        #region Outlets
#pragma warning disable 0169, 0414
        [Outlet]
        private NSLayoutConstraint LeftMarginConstraint { get; set; }
        [Outlet]
        private NSLayoutConstraint RightMarginConstraint { get; set; }
        [Outlet]
        private CiLabel TitleLabel { get; set; }
#pragma warning restore 0169, 0414
        #endregion

        protected override void XibLoad()
        {
            base.XibLoad();
        }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
