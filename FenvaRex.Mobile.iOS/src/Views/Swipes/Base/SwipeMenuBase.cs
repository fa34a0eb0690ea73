/*
 * Abstract base for one option inside a swipe menu. Subclasses supply the title label, separator
 * view, constraints, container and margin, and this class handles touch, click, full-swipe,
 * colors, separators and shadows. A near-instant press recognizer sets ControlState to Focused
 * while a finger is down, and release goes back through UpdateControlState. Each state change
 * animates colors taken from ColorScheme via CurrentScheme. Commands are attached through weak
 * subscriptions that keep CanExecute and CanExecuteFullSwipe current. ApplyStyle must run before
 * layout work starts, and SetColors must fill ColorScheme before any state change reads it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.Swipes;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Enums;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Extensions.NativeFrameExtensions;
using FenvaRex.Mobile.iOS.Screens.UIHints.FullSwipeAttention;
using FenvaRex.Mobile.iOS.UILibrary;
using CoreAnimation;
using CoreGraphics;
using MvvmCross.Commands;
using MvvmCross.WeakSubscription;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.Swipes.Base
{
    public abstract class SwipeMenuBase : CiViewBase
    {
        protected string IconResourceName;

        /// <summary>
        /// The weak subscription tokens are kept in fields because a weak subscription lasts only
        /// while its token is referenced; Dispose releases both.
        /// </summary>
        private MvxCanExecuteChangedEventSubscription _canExecuteClickCommandSubscription;
        private MvxCanExecuteChangedEventSubscription _canExecuteFullSwipeCommandSubscription;
        private IMvxCommand _clickCommand;
        private IMvxCommand _fullSwipeCommand;
        /// <summary>
        /// Set by ApplyStyle; until then LayoutSubviews skips its recognizer and shadow work.
        /// </summary>
        private bool _initialized;
        private bool _isShadowAdded;
        private UITapGestureRecognizer _tapGestureRecognizer;
        private UILongPressGestureRecognizer _longPressGestureRecognizer;
        private NSLayoutConstraint _shadowHeightConstraint;
        private CAGradientLayer _gradientLayer;
        private SwipeStyle _swipeStyle = SwipeStyle.Two;
        private ControlState _controlState = ControlState.Normal;

        private bool _isTouched;

        public abstract CiLabel LabelTitle { get; }

        public virtual CiLabel AdditionalLabel { get; }

        public virtual bool HasAdditionalInfoLabel { get; }

        public abstract UIView ViewSeparator { get; }

        public abstract NSLayoutConstraint ConstraintSeparatorLeading { get; }

        public abstract NSLayoutConstraint ConstraintSeparatorHeight { get; }

        public abstract UIView ContainerView { get; }
        
        public abstract int SeparatorVerticalMargin { get; }

        public bool Available { set; private get; }

        /// <summary>
        /// When true, Focused renders with Normal colors, and a click on a focused option hides the
        /// menu before the command runs.
        /// </summary>
        public bool TreatAsSingleAction { private get; set; }

        /// <summary>
        /// ShouldAddShadow and ShouldAddSeparator gate AddShadowIfNeeded and AddSeparatorIfNeeded,
        /// and CurrentScheme uses them for its draw flags.
        /// </summary>
        public bool ShouldAddShadow { set; private get; }

        public bool ShouldAddSeparator { set; private get; }

        /// <summary>
        /// Kept in step with the click command by the weak subscription; while it is false,
        /// UpdateControlState leaves ControlState unchanged.
        /// </summary>
        public bool CanExecute { get; private set; }

        public bool CanExecuteFullSwipe { get; private set; }

        public SwipeStyle SwipeStyle
        {
            set
            {
                if (_swipeStyle == value) return;
                _swipeStyle = value;
                UpdateControlState();
            }
        }

        /// <summary>
        /// Setting the same command again does nothing. A new command is subscribed weakly, and
        /// CanExecute is read once so the flag is right before any change event arrives. The value
        /// is dereferenced, so it must not be null.
        /// </summary>
        public IMvxCommand ClickCommand
        {
            set
            {
                if (_clickCommand == value) return;
                _clickCommand = value;

                _canExecuteClickCommandSubscription = _clickCommand.WeakSubscribe(OnClickCommandCanExecuteChanged);
                CanExecute = _clickCommand.CanExecute();
            }
        }

        public IMvxCommand FullSwipeCommand
        {
            set
            {
                if (_fullSwipeCommand == value) return;
                _fullSwipeCommand = value;
                
                _canExecuteFullSwipeCommandSubscription = _fullSwipeCommand.WeakSubscribe(OnFullSwipeCommandCanExecuteChanged);
                CanExecuteFullSwipe = _fullSwipeCommand.CanExecute();
            }
        }
        
        /// <summary>
        /// On a real change, animates the colors from CurrentScheme over the shared animation
        /// duration. Text colors apply only when the scheme has one, so a null color leaves that
        /// label as it was.
        /// </summary>
        protected ControlState ControlState
        {
            set
            {
                if (_controlState == value) return;
                _controlState = value;
                
                UIView.Animate(Constants.UiConstants.AnimationDuration, () =>
                {
                    var currentScheme = CurrentScheme;
                    if (currentScheme.TextColor != null)
                    {
                        LabelTitle.TextColor = currentScheme.TextColor;
                    }
                    if (currentScheme.AdditionalText != null)
                    {
                        AdditionalLabel.TextColor = currentScheme.AdditionalText;
                    }

                    View.BackgroundColor = currentScheme.BackgroundColor;
                    ViewSeparator.BackgroundColor = currentScheme.SeparatorColor;
                });
            }
        }

        /// <summary>
        /// Must hold every ControlState that CurrentScheme looks up, or its indexer throws
        /// KeyNotFoundException.
        /// </summary>
        protected Dictionary<ControlState, SwipeColorScheme> ColorScheme { get; } = new Dictionary<ControlState, SwipeColorScheme>();

        /// <summary>
        /// Builds a new scheme on each read. For example, with state Focused and
        /// TreatAsSingleAction true, the Normal entry's colors are used. Separators need the owner
        /// not Left and shadows need it Left, so both draw flags are never true together.
        /// </summary>
        private SwipeScheme CurrentScheme
        {
            get
            {
                var isVerticalSection = OwningItemSwipeView.Left;
                var availableControlState = _controlState == ControlState.Focused && TreatAsSingleAction ? ControlState.Normal : _controlState;

                return new SwipeScheme()
                {
                    TextColor = ColorScheme[availableControlState].TextColor,
                    AdditionalText = ColorScheme[availableControlState].AdditionalText,
                    BackgroundColor = ColorScheme[availableControlState].BackgroundColor,
                    Section = _swipeStyle,
                    SeparatorColor = ColorScheme[availableControlState].SeparatorColor,
                    DrawSeparatorLines = !isVerticalSection && ShouldAddSeparator,
                    DrawShadow = isVerticalSection && ShouldAddShadow
                };
            }
        }

        protected SwipeMenuBase(RectangleF bounds) : base(bounds)
        {
        }

        protected SwipeMenuBase(IntPtr handle) : base(handle)
        {
        }

        protected SwipeMenuBase(CGRect handle) : base(handle)
        {
        }
        
        protected SwipeMenuBase()
        {
        }
        
        /// <summary>
        /// Gestures are set up only when an owning pan recognizer exists. The long press has a
        /// near-zero minimum duration, so it begins almost at touch-down and feeds HandleTouch,
        /// while the tap runs ClickAction.
        /// </summary>
        public override void ApplyStyle(bool animate = false)
        {
            if (OwningPanGestureRecognizer != null)
            {
                _longPressGestureRecognizer = new UILongPressGestureRecognizer(HandleTouch) { MinimumPressDuration = 0.00001, Delegate = this};
                _tapGestureRecognizer = new UITapGestureRecognizer(ClickAction);

                // The long press waits for the pan to fail, and the pan waits for both the long
                // press and the tap to fail.
                _longPressGestureRecognizer.RequireGestureRecognizerToFail(OwningPanGestureRecognizer);
                OwningPanGestureRecognizer.RequireGestureRecognizerToFail(_longPressGestureRecognizer);
                OwningPanGestureRecognizer.RequireGestureRecognizerToFail(_tapGestureRecognizer);

                View.AddGestureRecognizer(_longPressGestureRecognizer);
                View.AddGestureRecognizer(_tapGestureRecognizer);
            }
            
            LabelTitle.Font = StringConstants.TitleFont;
            _viewContent.Layer.MasksToBounds = true;
            _initialized = true;
        }

        /// <summary>
        /// A non-null newsuper means the view is being added rather than removed; only then is the
        /// layer shadow cleared.
        /// </summary>
        public override void WillMoveToSuperview(UIView newsuper)
        {
            base.WillMoveToSuperview(newsuper);

            if (newsuper != null)
            {
                Layer.ShadowOpacity = 0;
                Layer.ShadowRadius = 0;
            }
        }

        public override void SetColors()
        {
            // Clearing first keeps repeated calls from throwing on duplicate keys. All three
            // states start with the same no-color values.
            ColorScheme.Clear();
            ColorScheme.Add(ControlState.Normal,
                new SwipeColorScheme()
                {
                    TextColor = SwipeColorScheme.NoTextColor,
                    BackgroundColor = SwipeColorScheme.NoBackgroundColor,
                    SeparatorColor = SwipeColorScheme.NoSeparatorColorColor
                });
            ColorScheme.Add(ControlState.Focused,
                new SwipeColorScheme()
                {
                    TextColor = SwipeColorScheme.NoTextColor,
                    BackgroundColor = SwipeColorScheme.NoBackgroundColor,
                    SeparatorColor = SwipeColorScheme.NoSeparatorColorColor
                });
            ColorScheme.Add(ControlState.Disabled,
                new SwipeColorScheme()
                {
                    TextColor = SwipeColorScheme.NoTextColor,
                    BackgroundColor = SwipeColorScheme.NoBackgroundColor,
                    SeparatorColor = SwipeColorScheme.NoSeparatorColorColor
                });
        }

        /// <summary>
        /// Does nothing unless ShouldAddSeparator is set. Bottom gives top 0 and bottom
        /// TopMenuItemHeight, Top uses SeparatorVerticalMargin for both, and any other placement
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void AddSeparatorIfNeeded(Placement placement)
        {
            if (!ShouldAddSeparator) return;
            
            switch (placement)
            {
                case Placement.Middle:
                    AddSeparatorIfNeeded(0, 0);
                    break;
                case Placement.Bottom:
                    AddSeparatorIfNeeded(0, NativeConstants.TopMenuItemHeight);
                    break;
                case Placement.Top:
                    AddSeparatorIfNeeded(SeparatorVerticalMargin, SeparatorVerticalMargin);  
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(placement), placement, null);
            }
        }
        
        public void AddShadowIfNeeded(Placement placement, UIView superview, float itemWidth)
        {
            if (!ShouldAddShadow) return;

            // Example: if GetWidthPlusX gives 80, the superview width is 100 and itemWidth is 80,
            // the gap of 20 is under 80, so hasFullWidth is true.
            var hasFullWidth = Math.Abs(Bounds.GetWidthPlusX() - superview.Bounds.Width) < itemWidth;

            // An existing gradient layer is re-applied when the component check passes; otherwise
            // a new shadow is added.
            if (_gradientLayer != null && AreComponentsSatisfyingShadowReApplyingCondition(placement, hasFullWidth))
            {
                ReApplyLeftMenuShadow(placement, hasFullWidth);
            }
            else
            {
                AddLeftMenuShadow(placement, hasFullWidth);
            }
        }
        
        /// <summary>
        /// Runs on every layout pass once ApplyStyle has run. Recognizers are off while Disabled,
        /// and the shadow is recomputed with the owner's original state as placement, or Top when
        /// there is no owner.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            if (!_initialized) return;
            if (_longPressGestureRecognizer != null)
                _longPressGestureRecognizer.Enabled = _controlState != ControlState.Disabled;
            if (_tapGestureRecognizer != null)
                _tapGestureRecognizer.Enabled = _controlState != ControlState.Disabled;
            
            AddShadowIfNeeded(OwningItemSwipeView == null ? Placement.Top : OwningItemSwipeView.OriginalItemState, Superview, (float)Bounds.Width);
        }

        public virtual void ShowAdditionalInfo()
        {
        }

        public virtual void HideAdditionalInfo()
        {
        }

        /// <summary>
        /// Managed cleanup removes the shadow, detaches both recognizers, and drops the
        /// subscriptions, commands and owner. The owner is cleared again after the base call on
        /// both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveLeftMenuShadow();
                
                if (View != null)
                  View.BackgroundColor = null;
                if (_tapGestureRecognizer != null)
                {
                    View?.RemoveGestureRecognizer(_tapGestureRecognizer);
                    _tapGestureRecognizer = null;
                }

                if (_longPressGestureRecognizer != null)
                {
                    View?.RemoveGestureRecognizer(_longPressGestureRecognizer);
                    _longPressGestureRecognizer = null;
                }

                _canExecuteFullSwipeCommandSubscription?.Dispose();
                _canExecuteClickCommandSubscription?.Dispose();
                OwningItemSwipeView = null;

                _clickCommand = null;
                _fullSwipeCommand = null;
                ShouldAddSeparator = false;
            }

            base.Dispose(disposing);
            
            OwningItemSwipeView = null;
        }

        private void HandleTouch(UILongPressGestureRecognizer gesture)
        {
            // Began and Changed count as touching and show Focused; any other state goes through
            // UpdateControlState.
            _isTouched = gesture.State == UIGestureRecognizerState.Began
                       || gesture.State == UIGestureRecognizerState.Changed;

            if (_isTouched)
            {
                ControlState = ControlState.Focused;
            }
            else
            {
                UpdateControlState();

                // A cancelled press whose view ends closer than FullSwipeOffset to the superview's
                // right edge, measured in the owner's coordinates, counts as a full swipe; the
                // swipe is hidden after FullSwipe completes.
                if (gesture.State == UIGestureRecognizerState.Cancelled
                    && gesture.View != null
                    && Superview.Frame.Right -_panComponentsFactory.ConvertRectFromView(gesture.View.Frame, OwningItemSwipeView).Right < NativeConstants.FullSwipeOffset)
                {
                    FullSwipe().ContinueWith(_ => OwningItemSwipeView.HideSwipe());
                }
            }
        }

        private void ClickAction()
        {
            // Stored first so the owner has this option's height on every path below.
            OwningItemSwipeView.CiView.OptionHeight = (float)Bounds.Height;

            // With UI animations off, the command runs with no container, hiding or bounce.
            if (AppDelegate.Current.Settings.IsUiAnimationsTurnedOff)
            {
                _clickCommand?.Execute();
                return;
            }

            if (TreatAsSingleAction && _controlState == ControlState.Focused)
            {
                HideMenu();
                _clickCommand?.Execute();
                return;
            }

            // Otherwise the container is shown with HideMenu as its callback, and the command
            // runs. The swipe then either bounces and performs the follow-up action, or is hidden
            // unless it is already bouncing.
            ShowContainerView(HideMenu);

            _clickCommand?.Execute();
            
            if (OwningItemSwipeView.UnderlyingSwipeView.BounceDuringSwipe)
            {
                OwningItemSwipeView.UnderlyingSwipeView.Bounce().ContinueWith(t => PerformBouncingRequiredAction());
            }
            else
            {
                OwningItemSwipeView.HideSwipeIfNotAlreadyBouncing();
            }
        }
        
        /// <summary>
        /// Sets ControlState to Normal whenever CanExecute is true; while it is false, the current
        /// state is kept.
        /// </summary>
        private void UpdateControlState()
        {
            if (!CanExecute) return;
            
            ControlState = OwningItemSwipeView.UnderlyingSwipeView.SwipeStyle == _swipeStyle
                ? ControlState.Normal
                : ControlState.Normal;
        }
        
        private void AddSeparatorIfNeeded(int topMargin, int bottomMargin)
        {
            // Removing old subviews first keeps repeated calls from stacking lines.
            ViewSeparator.Subviews.ForEach(o => o.RemoveFromSuperview());

            // Example: a superview width of 320 and a leading constant of 16 give a line at x 16,
            // width 288 and y topMargin.
            var view = new UIView(new CoreGraphics.CGRect(
                                      ConstraintSeparatorLeading.Constant,
                                      topMargin,
                                      Superview.Frame.Width - (ConstraintSeparatorLeading.Constant * 2),
                                      ConstraintSeparatorHeight.Constant))
            {
                BackgroundColor = NativeConstants.ItemSwipeViewSeparatorColor,
                AutoresizingMask = UIViewAutoresizing.FlexibleDimensions
            };
            
            // The clear 1-point view sits inside the line view at topMargin + bottomMargin and is
            // added only for a positive bottomMargin.
            if (bottomMargin > 0)
            {
                var bottomMarginView = new UIView(new CoreGraphics.CGRect(
                                                      0,
                                                      topMargin + bottomMargin,
                                                      Superview.Frame.Width,
                                                      1))
                                                  { BackgroundColor = UIColor.Clear};
                view.AddSubview(bottomMarginView);
            }
            
            ViewSeparator.AddSubview(view);
        }
        
        private void HideMenu()
        {
            OwningItemSwipeView.HideSwipe();
        }
        
        private void OnClickCommandCanExecuteChanged(object obj, EventArgs args)
        {
            CanExecute = _clickCommand.CanExecute();
        }

        private void OnFullSwipeCommandCanExecuteChanged(object obj, EventArgs args)
        {
            bool oldCanExecute = CanExecuteFullSwipe;
            // A missing command counts as not executable. The hint runs only on a false-to-true
            // change: false then true calls it, true then true does not.
            CanExecuteFullSwipe = _fullSwipeCommand?.CanExecute() ?? false;
            if (oldCanExecute != CanExecuteFullSwipe && CanExecuteFullSwipe)
            {
                SetFullSwipeExecutableHint();
            }
        }
        
        private void SetFullSwipeExecutableHint()
        {
            // Returns when neither full swipe nor single action applies.
            if (!CanExecuteFullSwipe && !this.TreatAsSingleAction) return;

            // Apply middle menu style
            if (OwningItemSwipeView.ItemSwipeViewPointersPositioner == null || OwningItemSwipeView.Right) return;
            var currentMiddleMenu = OwningItemSwipeView.ItemSwipeViewPointersPositioner.CurrentMiddleMenu;
            if (currentMiddleMenu != null)
            {
                currentMiddleMenu.ApplyMiddleMenuStyle(OwningItemSwipeView.OriginalItemState, Superview);

                if (!OwningItemSwipeView.FullSwipeTriggered && currentMiddleMenu.CanShowShadow(OwningItemSwipeView.OriginalItemState))
                {
                    currentMiddleMenu.AddLeftMenuShadow(OwningItemSwipeView.ItemSwipeViewPointersPositioner.CurrentMiddleMenuPlacement,
                        FullItemSwipeOptions.HasFullWidth);
                }
            }
            else if (!OwningItemSwipeView.FullSwipeTriggered && OwningItemSwipeView.Left)
            {
                // If option has no shadow we still should check if option is left and draw shadow for very first item then
                var option = OwningItemSwipeView.UnderlyingSwipeView.FindGreatestActiveOptionWithoutShadow();
                option?.AddLeftMenuShadow(OwningItemSwipeView.ItemSwipeViewPointersPositioner.CurrentMiddleMenuPlacement,
                    FullItemSwipeOptions.HasFullWidth);
            }
        }
    }
}
