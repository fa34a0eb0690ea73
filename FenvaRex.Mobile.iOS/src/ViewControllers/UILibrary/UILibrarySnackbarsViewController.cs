/*
 * Demonstrates snackbars: two buttons publish and hide a snackbar through view-model methods, and
 * a tap on one label triggers the view model's navigation. The tap recognizer is created with the
 * controller and gets its OnTap target in StyleViews. It is attached to the label only between
 * ViewWillAppear and ViewWillDisappear.
 */
using System.Runtime.CompilerServices;
using CIABase.Abstractions;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibrarySnackbarsViewController")]
    public class UILibrarySnackbarsViewController :
        ViewControllerBase<UILibrarySnackbarsViewModel>
    {
        private UILabel _defaultUnconcealableView;
        private UILabel _firstDefaultConcealableView;
        private CiButton _hideSnackbarButton;
        private CiButton _publishSnackbarButton;

        /// <summary>
        /// These are setter-only outlet properties that store the designer label and buttons in the
        /// private fields.
        /// </summary>
        [UsedImplicitly]
        [Outlet(nameof(DefaultUnconcealableView))]
        private UILabel DefaultUnconcealableView
        {
            set
            { _defaultUnconcealableView = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(FirstDefaultConcealableView))]
        private UILabel FirstDefaultConcealableView
        {
            set
            { _firstDefaultConcealableView = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(HideSnackbarButton))]
        private CiButton HideSnackbarButton
        {
            set
            { _hideSnackbarButton = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(PublishSnackbarButton))]
        private CiButton PublishSnackbarButton
        {
            set
            { _publishSnackbarButton = value; }
        }

        /// <summary>
        /// One recognizer instance is created with the controller and reused on every appearance.
        /// Adding and removing it therefore always refers to the same object, and its target stays
        /// registered.
        /// </summary>
        private readonly UITapGestureRecognizer _firstDefaultConcealableViewTapGestureRecognizer = new UITapGestureRecognizer();

        protected override bool ShouldBindBackground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // The recognizer is attached on each appearance and removed on each disappearance, so
            // taps on the label navigate only while this screen is showing.
            _firstDefaultConcealableView.AddGestureRecognizer(_firstDefaultConcealableViewTapGestureRecognizer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);

            _firstDefaultConcealableView.RemoveGestureRecognizer(_firstDefaultConcealableViewTapGestureRecognizer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, UILibrarySnackbarsViewModel> set)
        {
            // Each button's tap is bound directly to a view-model method call rather than to a
            // command property.
            set.Bind(_publishSnackbarButton).For(v => v.BindTap()).To((vm) => vm.PublishSnackbarCommand());
            set.Bind(_hideSnackbarButton).For(v => v.BindTap()).To((vm) => vm.HideSnackbarCommand());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, UILibrarySnackbarsViewModel> set)
        {
            // OnTap becomes the recognizer's action here, alongside the fixed button titles.
            _firstDefaultConcealableViewTapGestureRecognizer.AddTarget(OnTap);
            _publishSnackbarButton.SetTitle("PUBLISH SNACKBAR", UIControlState.Normal);
            _hideSnackbarButton.SetTitle("Hide Snackbar", UIControlState.Normal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTap()
        {
            // Navigation is left entirely to the view model; the tap passes no location or state.
            ViewModel.NavigateCommand();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }
    }
}
