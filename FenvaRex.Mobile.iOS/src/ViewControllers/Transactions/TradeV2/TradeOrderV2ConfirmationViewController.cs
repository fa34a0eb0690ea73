/*
 * Presents the trade-order confirmation dialog as a modal view that cross-dissolves in over the
 * current screen. Its outlets name the dialog's parts: title, info text, estimated values, a
 * two-column trade-cost stack, submit and cancel buttons, and separators. A designer file connects
 * these parts by name. Post-load work is left to DetailViewControllerBase through AfterLoad.
 */
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using MvvmCross.Commands;
using MvvmCross.Binding.BindingContext;
using UIKit;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.iOS.Extensions;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.TradeV2
{
    /// <summary>
    /// OverCurrentContext keeps the presenting screen in place beneath this one, so the dialog is
    /// drawn over it instead of replacing it.
    /// </summary>
    [MvxModalPresentation(Animated = true, ModalTransitionStyle = UIModalTransitionStyle.CrossDissolve, ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext)]
    [Foundation.Register("TradeOrderV2ConfirmationViewController")]
    public class TradeOrderV2ConfirmationViewController : DetailViewControllerBase<TradeOrderV2ConfirmationViewModel>
    {
        /// <summary>
        /// Outlet properties are assigned by UIKit when the designer file loads and are null before
        /// that.
        /// </summary>
        [Foundation.Outlet]
        CiButton CancelButton { set; get; }
        [Foundation.Outlet]
        UIView ConfirmationSeparatorView { set; get; }
        [Foundation.Outlet]
        UIView ContainerView { set; get; }
        [Foundation.Outlet]
        UIView DialogView { set; get; }
        [Foundation.Outlet]
        CiLabel EstimatedValuesLabel { set; get; }
        [Foundation.Outlet]
        UIView EstimatedValuesSeparatorView { set; get; }
        [Foundation.Outlet]
        UIView EstimatedValuesView { set; get; }
        [Foundation.Outlet]
        CiLabel InfoLabel { set; get; }
        [Foundation.Outlet]
        CiButton SubmitTradeButton { set; get; }
        [Foundation.Outlet]
        CiLabel TitleLabel { set; get; }
        [Foundation.Outlet]
        UIView TitleSeparatorView { set; get; }
        [Foundation.Outlet]
        Controls.CiTwoColumnStackView TradeCostStackView { set; get; }
        [Foundation.Outlet]
        CiLabel TurnOffConfirmationLabel { set; get; }

        public override void AfterLoad()
        {
            // Only the base class's post-load work runs here.
            base.AfterLoad();
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, FenvaRex.Mobile.Core.ViewModels.TradeV2.TradeOrderV2ConfirmationViewModel> set)
        {
            
        }

        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, FenvaRex.Mobile.Core.ViewModels.TradeV2.TradeOrderV2ConfirmationViewModel> set)
        {
            
        }

        protected override void SetupTexts()
        {
            
        }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
