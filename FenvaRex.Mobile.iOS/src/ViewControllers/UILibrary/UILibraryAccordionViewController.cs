/*
 * Shows a screen of four accordion outlets loaded from the storyboard: three generic accordions
 * and one take-profit accordion, backed by UILibraryAccordionViewModel. It adds no bindings of its
 * own and opts out of the base background binding.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Accordion;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;
using MvvmCross.WeakSubscription;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register(nameof(UILibraryAccordionViewController))]
    public class UILibraryAccordionViewController
        : ViewControllerBase<UILibraryAccordionViewModel>
    {
        /// <summary>
        /// Returning false tells the base controller to skip its background binding for this
        /// screen.
        /// </summary>
        protected override bool ShouldBindBackground
        {
            get { return false; }
        }

        #region UI Elements
#pragma warning disable CS0649
        /// <summary>
        /// The storyboard fills these outlets at runtime, so the unassigned-field warning is
        /// suppressed. No code here reads them.
        /// </summary>
        [Outlet] private CiAccordion AutoRolloverOptionView { get; set; }
        [Outlet] private CiTakeProfitAccordionView CiTakeProfitAccordionView { get; set; }
        [Outlet] private CiAccordion HedgeOptionView { get; set; }
        [Outlet] private CiAccordion StopLossOptionView { get; set; }
#pragma warning restore CS0649
        #endregion

        #region Lifecycle

        /// <summary>
        /// Only forwards to the base, so this screen gets just the bindings the base class sets up.
        /// </summary>
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryAccordionViewModel> set)
        {
            base.Bind(set);
        }

        #endregion
    }

}
