using System;
using System.ComponentModel;
using FenvaRex.Mobile.Core.RestServices.Base.Configurations.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Spotlight.Sequencers.Delegate;
using FenvaRex.Mobile.Core.Spotlight.Delegates;
using FenvaRex.Mobile.Core.Spotlight.Targets.Interfaces;
using FenvaRex.Mobile.Core.Spotlight.ThemeData.Interfaces;
using FenvaRex.Mobile.Core.Spotlight.Themes;
using FenvaRex.Mobile.Core.Spotlight.Views.Interfaces;
using FenvaRex.Mobile.iOS.Services;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register ("SpotlightContainer")]
    [DesignTimeVisible (true)]
    public partial class SpotlightContainer : UIView, ISpotlightContainerView
    {
        /// <summary>
        /// Loaded from the main bundle by the type name, so the nib file must carry the class name
        /// exactly; XibLoad instantiates it once per container.
        /// </summary>
        public static readonly UINib Nib = UINib.FromName (typeof (SpotlightContainer).Name, NSBundle.MainBundle);
        public static readonly NSString Key = new NSString (typeof (SpotlightContainer).Name);

        private ISpotlightTarget _spotlightTarget;
        private CGColor _spotlightBackgroundColor;
        private bool _isRunningAnimation;
        /// <summary>
        /// Backing delegate for the OnTargetClicked event; the explicit add/remove keeps callers
        /// from invoking or clearing it from outside.
        /// </summary>
        private OnTargetClickedHandler OnTargetClickedInternal;

        #region Constructors

        public SpotlightContainer (CGRect frame)
            : base(frame)
        {
            Initialize();
        }

        #endregion


        #region ISpotlightContainerView

        public event OnTargetClickedHandler OnTargetClicked
        {
            add { OnTargetClickedInternal += value; }
            remove { OnTargetClickedInternal -= value; }
        }

        /// <summary>
        /// The theme repository
        /// </summary>
        public IThemeRepository ThemeRepository { get; } = new ThemeRepository ();

        /// <summary>
        /// Write-only flag; while true, taps on the overlay are swallowed so a target cannot be
        /// reported mid-animation.
        /// </summary>
        public bool IsRunningAnimation
        {
            set { _isRunningAnimation = value; }
        }

        /// <summary>
        /// Setting a target first detaches the container from its superview, then repositions and
        /// unhides it and redraws, so each assignment restarts the highlight from a detached state.
        /// </summary>
        public ISpotlightTarget SpotlightTarget
        {
            set
            {
                RemoveFromSuperview ();

                _spotlightTarget = value;

                UpdateSpotlightViewPosition (_spotlightTarget);
            }
        }

        /// <summary>
        /// From API_REFERENCE_DOCUMENTATION: 
        /// "This method is called immediately after newsuperview is set as the new superview. It may be called multiple times until newsuperview eventually becomes the view controller's root view. 
        /// If newsuperview is a superview of the current superview, this method will also be called when the window is set (the new superview may be nil).
        /// If newsuperview is nil, or is newsuperview is an ancestor view of the current superview, this method is also called immediately before superview is set to nil.
        /// The default implementation of this method does nothing. 
        /// UIView subclasses can override this method to perform tasks immediately before the view is added to a superview."
        /// </summary>
        /// <param name="newsuper"></param>
        public override void WillMoveToSuperview (UIView newsuper)
        {
            base.WillMoveToSuperview (newsuper);

            // Called with null on removal; only a real superview gets autosizing, so the overlay
            // stretches with its parent's bounds.
            if (newsuper != null)
            {
                newsuper.AutosizesSubviews = true;

                AutoresizingMask = UIViewAutoresizing.FlexibleDimensions;
            }
        }

        /// <summary>
        /// Redraw every time
        /// </summary>
        /// <param name="rect"></param>
        public override void Draw (CGRect rect)
        {
            // Requesting another display from inside Draw schedules a redraw on every drawing
            // pass, keeping the overlay repainting continuously.
            SetNeedsDisplay ();
        }

        /// <summary>
        /// Any touch that ends anywhere on the overlay is reported as a tap on the current target,
        /// not only touches inside the highlighted area; the target may still be null if none was
        /// set.
        /// </summary>
        public override void TouchesEnded (NSSet touches, UIEvent evt)
        {
            if (!_isRunningAnimation)
            {
	            // Copied to a local so a handler removed on another thread between the check and
	            // the call cannot cause a null invoke.
	            OnTargetClickedHandler handler = OnTargetClickedInternal;
                handler?.Invoke (_spotlightTarget);
            }
        }

        public void HideSpotlightView ()
        {
            SpotlightView.SetNeedsDisplay ();

            SpotlightView.Hidden = true;
        }

        /// <summary>
        /// Marshalled to the main thread because colors and display flags are UIKit state and
        /// callers may arrive from background work.
        /// </summary>
        public void Redraw ()
        {
            InvokeOnMainThread (() =>
                                {
                                    SetColors();

                                    SetNeedsDisplay();

	                                SpotlightView.SetNeedsDisplay();
                                });
        }

        /// <summary>
        /// Reads the theme colors on every call, so a theme change shows up on the next Redraw; the
        /// inner spotlight view refreshes its own colors afterwards.
        /// </summary>
        public void SetColors ()
        {
            _spotlightBackgroundColor = ThemeRepository.TryGetNativeColor (SpotlightKeys.BACKGROUND).CGColor;

            BackgroundColor = ThemeRepository.TryGetNativeColor (SpotlightKeys.DRIM_LAYER_BACKGROUND);

            SpotlightView.SetColors();
        }

        public void ApplyStyle (bool animate = false)
        {
            // The bottom constraint stands in for both outlets; it is null before the nib is
            // loaded or after the outlets are released, and styling is skipped then.
            if (SpotlightViewBottomConstraint != null)
            {
                ConstraintConstants constraintConstants = SpotlightStyleSequencer.AnchorStyles (SpotlightView.ConfirmationViewContainer);
                
                SpotlightViewBottomConstraint.Constant = constraintConstants.Bottom;
                SpotlightViewTopConstraint.Constant = constraintConstants.Top;

                // Forces the new constants to take effect immediately rather than on the next
                // layout pass.
                LayoutIfNeeded ();
            }
        }

        #endregion
        
        /// <summary>
        /// Sequence the spotlight target
        /// </summary>
        /// <param name="spotlightTarget"></param>
        private void UpdateSpotlightViewPosition (ISpotlightTarget spotlightTarget)
        {
            // Positions the spotlight for the current screen size before unhiding, so the overlay
            // is never shown at a stale position.
            this.SequenceSpotlightView (ScreenSizeProvider ());

            Hidden = false;

            Redraw ();
        }

        private void Initialize ()
        {
            XibLoad();
        }

        private void XibLoad ()
        {
            // The container itself is the nib's owner, so the outlets are wired to this instance;
            // the first top-level view is taken as the content.
            NSArray arrayOfViews = Nib.Instantiate (this, null);

            UIView contentView = arrayOfViews.GetItem<UIView> (0);

            AddSubview (contentView);
        }

        #region Releasable IBOutlets

        [Outlet]
        UIView Container { get; set; }

        [Outlet]
        Spotlight SpotlightView { get; set; }

        [Outlet]
        NSLayoutConstraint SpotlightViewBottomConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint SpotlightViewTopConstraint { get; set; }

        /// <summary>
        /// Disposes each native outlet and nulls it so later null checks, such as in ApplyStyle,
        /// see the released state.
        /// </summary>
        private void ReleaseDesignerOutlets ()
        {
            if (Container != null)
            {
                Container.Dispose();
                Container = null;
            }

            if (SpotlightView != null)
            {
                SpotlightView.Dispose();
                SpotlightView = null;
            }

            if (SpotlightViewBottomConstraint != null)
            {
                SpotlightViewBottomConstraint.Dispose();
                SpotlightViewBottomConstraint = null;
            }

            if (SpotlightViewTopConstraint != null)
            {
                SpotlightViewTopConstraint.Dispose();

                SpotlightViewTopConstraint = null;
            }
        }

        #endregion

        /// <summary>
        /// Explicit interface implementation that forwards to UIKit's InvokeOnMainThread, so core
        /// code can marshal without depending on UIKit.
        /// </summary>
        void ISpotlightContainerView.InvokeOnMainThread (Action action)
        {
            InvokeOnMainThread (action);
        }
    }
}
