/*
 * Shows a page-sheet modal dialog whose confirm and cancel buttons are bound to the view model's
 * commands and button texts. The base controller's background, navigation bar underline and title
 * bindings are switched off. When the sheet is dismissed through its presentation controller, the
 * cancel command also runs, so a swipe-down and the cancel button end in the same view model call.
 */
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.ViewModels.Dialogs;
using FenvaRex.Mobile.iOS.Attributes.Presentation;
using FenvaRex.Mobile.iOS.PresentationControllers;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.Views.UIViews;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dialogs
{
    /// <summary>
    /// Presented modally as a page sheet that slides up from the bottom, and not wrapped in a
    /// navigation controller, so no navigation bar is added around the dialog.
    /// </summary>
    [MvxModalPresentation(
        ModalPresentationStyle = UIModalPresentationStyle.PageSheet,
        ModalTransitionStyle = UIModalTransitionStyle.CoverVertical,
        Animated = true,
        WrapInNavigationController = false)]
    [Register(nameof(FullScreenDialogViewController))]
    public class FullScreenDialogViewController : ViewControllerBase<FullScreenDialogViewModel>
    {
        protected override bool ShouldBindBackground
        {
            get { return false; }
        }

        protected override bool ShouldBindNavigationBarUnderline
        {
            get { return false; }
        }

        protected override bool ShouldBindTitle
        {
            get { return false; }
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();            
        }

        /// <summary>
        /// Each button gets two bindings, one for its tap command and one for its title, so a
        /// change to the view model's button text relabels the button while the dialog is showing.
        /// </summary>
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, FullScreenDialogViewModel> set)
        {          
            set.Bind(ConfirmButton)
                .To(vm => vm.ConfirmCommand);

            set.Bind(ConfirmButton)
                .For(v => v.Title)
                .To(vm => vm.ConfirmButtonText);

            set.Bind(CancelButton)
                .To(vm => vm.CancelCommand);

            set.Bind(CancelButton)
                .For(v => v.Title)
                .To(vm => vm.CancelButtonText);
        }

        /// <summary>
        /// Assigning DidDismiss replaces any handler set earlier on the same presentation
        /// controller rather than adding to it.
        /// </summary>
        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, FullScreenDialogViewModel> set)
        {
            // Attach the callback for the presentation controller
            PresentationController.DidDismiss = OnDidDismiss;
        }

        /// <summary>
        /// UIKit reports this after the user dismisses the sheet interactively, not when it is
        /// dismissed in code. Cancel runs with a null parameter, as it does for a plain button tap,
        /// so the view model sees the same cancel either way.
        /// </summary>
        private void OnDidDismiss(UIPresentationController presentationController)
        {
            ViewModel.CancelCommand.Execute(null);
        }

        #region XIB generated properties

        #pragma warning disable 169, 108, 114, 649

        /// <summary>
        /// Connected from the nib when the view loads; Bind relies on CancelButton and
        /// ConfirmButton being connected there.
        /// </summary>
        [Outlet]
        private CiButton CancelButton { set; get; }

        [Outlet]
        private CiButton ConfirmButton { set; get; }

        [Outlet]
        private UIView Container { set; get; }

        [Outlet]
        private CiLabel ContentLabel { set; get; }

        [Outlet]
        private CiLabel SubheadingLabel { set; get; }

        [Outlet]
        private CiLabel TitleLabel { set; get; }

        private void ReleaseDesignerOutlets()
        {
        }

        #pragma warning restore 169, 108, 114, 649

        
        #endregion
    }
}
