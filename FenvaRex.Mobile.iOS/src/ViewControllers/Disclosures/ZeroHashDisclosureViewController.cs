/*
 * Shows a disclosure as a modal over the current context, wrapped in a navigation controller, with
 * a single button that runs the view model's continue command. The button is created in code and
 * added to the view during construction, and its title is set just before binding. The modal
 * presentation and transition styles are also bound from the view model, so the values it supplies
 * can take the place of those from the attribute.
 */
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.iOS.Attributes.Presentation;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.iOS.ViewControllers.Disclosures
{
    /// <summary>
    /// OverCurrentContext keeps the presenting controller's view in place behind this one instead
    /// of removing it from the hierarchy.
    /// </summary>
    [CiModalPresentation(
        ModalPresentationStyle = UIKit.UIModalPresentationStyle.OverCurrentContext,
        ShouldConcealViewModelBeneath = true,
        WrapInNavigationController = true)]
    public class ZeroHashDisclosureViewController : ViewControllerBase<ZeroHashDisclosureViewModel>
    {
        /// <summary>
        /// Created in Initialize from either constructor, so it is non-null by the time
        /// BeforeBinding and Bind use it.
        /// </summary>
        private CiButton _okButton;

        #region Constructor

        /// <summary>
        /// Chains to the nib constructor with the class name as the nib name, so both construction
        /// paths reach Initialize exactly once.
        /// </summary>
        public ZeroHashDisclosureViewController() 
            : this(nameof(ZeroHashDisclosureViewController), null)
        {
        }

        public ZeroHashDisclosureViewController(string nibName, NSBundle bundle) 
            : base(nibName, bundle)
        {
            Initialize();
        }

        #endregion

        #region Properties

        protected override bool ShouldBindNavigationBarUnderline
        {
            get { return false; }
        }

        #endregion

        public override void AfterLoad()
        {
            base.AfterLoad();

        }

        /// <summary>
        /// The style bindings only change how UIKit presents the controller if they take effect
        /// before the presentation starts.
        /// </summary>
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, ZeroHashDisclosureViewModel> set)
        {
            set.Bind(this)
                .For(v => v.ModalPresentationStyle)
                .To(vm => vm.ModalPresentationStyle);

            set.Bind(this)
                .For(v => v.ModalTransitionStyle)
                .To(vm => vm.ModalTransitionStyle);

            set.Bind(_okButton)
                .To(viewmodel => viewmodel.ContinueCommand);
        }

        /// <summary>
        /// The button is titled here, before Bind attaches its command.
        /// </summary>
        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            AddConstraints();

            _okButton.SetTitle("OK", UIKit.UIControlState.Normal);
        }

        private void AddConstraints()
        {
            foreach (var view in new UIKit.UIView[]
            {
                
            })
            {
                view.TranslatesAutoresizingMaskIntoConstraints = false;
            }
        }

        private void Initialize()
        {
            _okButton = new CiButton();
            View.AddSubview(_okButton);
        }
    }
}
