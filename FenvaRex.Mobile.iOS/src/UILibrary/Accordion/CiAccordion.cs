/*
 * Builds a collapsible row from a nib: a header with title, subtitle and a switch, over an
 * expandable area (ViewToExpand) that can host an embedded MvvmCross view. While the view is in a
 * window it listens to the switch's PropertyChanged. A change is acted on only when the switch
 * state and the expandable area's visibility disagree. It then swaps which layout constraints are
 * active, animated when internal animation is enabled, and recolors the title and switch. All
 * colors come from the accordion scheme registered for the runtime type's full name in the active
 * theme.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.AnimationTimings;
using FenvaRex.Mobile.Core.Schemes.Accordion;
using FenvaRex.Mobile.Core.Schemes.Base;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.TradingAccountOverview;
using FenvaRex.Mobile.iOS.UILibrary.Base.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary.Colors;
using FenvaRex.Mobile.iOS.UILibrary.Fonts;
using FenvaRex.Mobile.iOS.UILibrary.Xibs;
using CoreFoundation;
using CoreGraphics;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.Accordion
{
    /// <summary>
    /// Accordion.
    /// </summary>
    [DesignTimeVisible(true), Register(nameof(CiAccordion))]
    public class CiAccordion : CiViewBase
    {
        /// <summary>
        /// Loaded once by the static constructor from the main bundle under the class name; XibLoad
        /// instantiates it with this view as owner so the outlets below get connected.
        /// </summary>
        public new static readonly UINib Nib;
        private string _title;
        private string _subtitle;
        /// <summary>
        /// Stored so the setter can hand it to the embedded view; it reaches that view only if
        /// EmbeddedView was assigned first.
        /// </summary>
        private object _embeddedDataContext;
        private MvxView _embeddedView;
        /// <summary>
        /// When true, switch changes animate and ViewToExpand.Hidden is kept in step with the
        /// switch; when false, only the constraints are switched and Hidden is left alone.
        /// </summary>
        private bool _enableInternalAnimation;
        
        #region Class lifecycle
        static CiAccordion()
        {
            Nib = UINib.FromName(nameof(CiAccordion), NSBundle.MainBundle);
        }

        /// <summary>
        /// Initialize a new instance of <see cref="CiAccordion"/>.
        /// </summary>
        public CiAccordion(RectangleF bounds)
            : base(bounds)
        {
        }
        
        /// <inheritdoc />
        public CiAccordion(IntPtr handle)
            : base(handle)
        {
        }
        #endregion
        
        #region Pseudonyms
        /// <summary>
        /// Gets the Switch View.
        /// </summary>
        /// <returns>The UISwitch view.</returns>
        public virtual CiSwitch SwitchView => Switch;

        /// <summary>
        /// Gets the pseudonym for the key.
        /// </summary>
        /// <returns>
        /// The NSString key.
        /// </returns>
        public virtual NSString Key { get; }

        /// <summary>
        /// Gets the Top Divider View.
        /// </summary>
        /// <value>The top divider view.</value>
        public virtual UIView TopDividerView => TopDivider;

        /// <summary>
        /// Gets the Bottom Divider View.
        /// </summary>
        /// <value>The bottom divider view.</value>
        public virtual UIView BottomDividerView => BottomDivider;

        /// <summary>
        /// Gets the Title's Label View.
        /// </summary>
        /// <value>The title's label view.</value>
        public virtual UILabel TitleLabelBase => TitleLabel;

        /// <summary>
        /// Gets the Subtitle's Label View.
        /// </summary>
        /// <value>The subtitle's label view.</value>
        public virtual UILabel SubTitleLabelBase => SubtitleLabel;
        #endregion

        #region Properties
        /// <summary>
        /// Sets the accordion title.
        /// </summary>
        /// <value>The title's text.</value>
        public string Title
        {
            // Setting Text first and then AttributedText means the attributed string wins; it uses
            // the Body1 font and captures TitleLabel.TextColor as it is at the moment of
            // assignment.
            set
            {
                _title = value;

                TitleLabel.Text = value;
                
                // The displayed string is whatever CiLabel.GetTextWithUnderlineChar returns for
                // the value, not the raw value.
                TitleLabel.AttributedText = new NSAttributedString(CiLabel.GetTextWithUnderlineChar(value),
                    font: this.GetCurrentFont(CiFontType.Body1), foregroundColor: TitleLabel.TextColor);
            }
        }

        /// <summary>
        /// Sets the subtitle.
        /// </summary>
        /// <value>The subtitle's text.</value>
        public string Subtitle
        {
            // Same pattern as Title, but with the Body2 font and SubtitleLabel's current text
            // color.
            set
            {
                _subtitle = value;

                SubtitleLabel.Text = value;
                
                SubtitleLabel.AttributedText = new NSAttributedString(CiLabel.GetTextWithUnderlineChar(value),
                    font: this.GetCurrentFont(CiFontType.Body2), foregroundColor: SubtitleLabel.TextColor);
            }
        }

        /// <summary>
        /// Sets the embedded view.
        /// </summary>
        /// <value>The embedded view.</value>
        public MvxView EmbeddedView
        {
            // Adds the view to ViewToExpand and pins it there; a null value throws on the first
            // line because the view is dereferenced straight away.
            set
            {
                _embeddedView = value;

                // Layout is marked dirty before the view is inserted so the LayoutIfNeeded at the
                // end lays it out against the new edge constraints.
                _embeddedView.SetNeedsLayout();
                ViewToExpand.AddSubview(_embeddedView);

                H.DisableAutoresizingMask(ViewToExpand, _embeddedView);
                H.AddEdgeConstraints(ViewToExpand, _embeddedView);

                _embeddedView.LayoutIfNeeded();
            }
        }

        /// <summary>
        /// Sets the embedded data context.
        /// </summary>
        /// <value>The embedded data context.</value>
        public object EmbeddedDataContext
        {
            // Only stores the value when no embedded view exists yet; nothing here re-applies it
            // when EmbeddedView is assigned later, so set the view before the context.
            set
            {
                _embeddedDataContext = value;

                if (null != _embeddedView)
                {
                    _embeddedView.DataContext = value;
                }
            }
        }

        /// <summary>
        /// Enables the internal animation.
        /// Enabled by a ciAccordion that's doesn't have a embedded tableview. Otherwise, disabled.
        /// </summary>
        public bool EnableInternalAnimation
        {
            // Read by SetConstraintsAccordingToSwitchPosition and OnSwitchStateChanged to decide
            // whether ViewToExpand is hidden and whether changes animate.
            set
            {
                _enableInternalAnimation = value;
            }
        }
        #endregion
        
        #region Protected Properties
        /// <summary>
        /// Keyed by GetType().FullName, so a subclass reads its own entry in AccordionSchemes
        /// rather than the one for CiAccordion; the lookup is repeated on every access, so a theme
        /// switch is picked up on the next call.
        /// </summary>
        protected AccordionScheme CurrentScheme => ThemeRepository.ActiveScheme.AccordionSchemes[GetType().FullName];
        #endregion
        
        #region Overriden methods
        /// <inheritdoc />
        public override void ApplyStyle(bool animate = false)
        {
            // The animate flag is ignored; styling is only a synchronous recolor.
            SetColors();
        }

        /// <inheritdoc />
        public override void SetColors()
        {
            TopDividerView.BackgroundColor = CurrentScheme.TopDividerViewBackgroundColor.ToNativeColor();
            BottomDividerView.BackgroundColor = CurrentScheme.BottomDividerViewBackgroundColor.ToNativeColor();
            // The title color follows the label's Highlighted state at the time of the call,
            // choosing between the touch-down and normal scheme colors.
            TitleLabel.TextColor = TitleLabel.Highlighted ? CurrentScheme.TitleTouchDownTextColor.ToNativeColor() : CurrentScheme.TitleNormalTextColor.ToNativeColor();
            TitleLabel.HighlightedTextColor = CurrentScheme.TitleTouchDownTextColor.ToNativeColor();
            TitleLabel.BackgroundColor = CurrentScheme.TitleBackgroundColor.ToNativeColor();
            SubtitleLabel.TextColor = CurrentScheme.SubtitleTextColor.ToNativeColor();
            SubtitleLabel.BackgroundColor = CurrentScheme.SubtitleBackgroundColor.ToNativeColor();
            BackgroundColor = CurrentScheme.ViewBackgroundColor.ToNativeColor();
        }
        
        /// <summary>
        /// Pairs subscribe and unsubscribe with entering and leaving a window, so the switch drops
        /// this handler whenever the accordion goes off screen.
        /// </summary>
        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);

            if (window == null)
            {
                SwitchView.PropertyChanged -= OnSwitchPropertyChanged;
            }
            else
            {
                SwitchView.PropertyChanged += OnSwitchPropertyChanged;
            }
        }
        
        /// <summary>
        /// Sets the Constraints according switch position.
        /// </summary>
        public virtual void SetConstraintsAccordingToSwitchPosition()
        {
            // Non-animated sync of layout with the switch. With the switch on, the middle,
            // top-to-expand and bottom-to-expand constraints are active; with it off, only the
            // title-to-container-bottom constraint is. Each outlet is null-checked so a nib
            // without one of them still works.
            if (null != this.BottomViewToExpandConstraint)
            {
                this.BottomViewToExpandConstraint.Active = SwitchView.On;
            }

            if (null != TitleSubtitleMiddleConstraint)
            {
                TitleSubtitleMiddleConstraint.Active = SwitchView.On;
            }

            if (null != TitleBottomContainerConstraint)
            {
                TitleBottomContainerConstraint.Active = !SwitchView.On;
            }
            
            if (null != TopViewToExpandConstraint)
            {
                TopViewToExpandConstraint.Active = SwitchView.On;
            }

            // Visibility is driven here only in internal-animation mode, matching
            // OnSwitchStateChanged.
            if (_enableInternalAnimation)
            {
                this.ViewToExpand.Hidden = !SwitchView.On;
            }
        }
        #endregion
        
        #region Virtual methods
        /// <summary>
        /// Order matters when animating: the area is shown before the animation so expansion is
        /// visible, and hidden only in the completion block so collapsing plays before it
        /// disappears.
        /// </summary>
        protected virtual void OnSwitchStateChanged()
        {
            Debug.WriteLine("OnSwitchStateChanged");

            if (_enableInternalAnimation)
            {
                if (SwitchView.On)
                {
                    ViewToExpand.Hidden = false;
                }
                // UpdateTitleConstraints runs as the animation block; its trailing LayoutIfNeeded
                // is what turns the constraint swap into an animated frame change.
                UIView.Animate(AccordionTimings.SwitchAnimationDuration,
                                                  AccordionTimings.SwitchAnimationDelay,
                                                  UIViewAnimationOptions.CurveEaseIn,
                                                  UpdateTitleConstraints,
                                                  delegate
                                                  {
                                                      if (!SwitchView.On)
                                                      {
                                                          ViewToExpand.Hidden = true;
                                                      }

                                                      // Re-lays out the embedded view after the expandable
                                                      // area has reached its final size.
                                                      _embeddedView?.SetNeedsLayout();
                                                      _embeddedView?.LayoutIfNeeded();
                                                  });
            }
            else
            {
                UpdateTitleConstraints();
            }

            // Runs straight away rather than in the completion block, so the title recolors at the
            // start of the animation.
            SetTitleColorForState();
        }
        
        /// <summary>
        /// Bind this instance.
        /// So subclasses may bind to their own instances of mvvm
        /// </summary>
        protected virtual void Bind()
        {
            // DelayBind defers the binding set until a data context is present; it binds Title and
            // Subtitle to the AccordionInfo properties of the same names, and subclasses override
            // to bind their own view models.
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<CiAccordion, AccordionInfo>();
                set.Bind(this).For(nameof(Title)).To(vm => vm.Title);
                set.Bind(this).For(nameof(Subtitle)).To(vm => vm.Subtitle);
                set.Apply();
            });
        }
        #endregion

        #region Private methods
        private void Initialize()
        {
            XibLoad();
        }

        /// <summary>
        /// Instantiate with this as owner connects the outlets to this instance. If the nib's root
        /// object has exactly this instance's runtime type, the whole root becomes a subview;
        /// otherwise the root is cast to CiAccordion and its children are moved into this view, for
        /// example a subclass loading the CiAccordion nib. A root of another type fails the cast.
        /// </summary>
        private void XibLoad()
        {
            var nibPair = Nib.Instantiate(this, null)[0];
            
            if (nibPair.GetType() == this.GetType())
            {
                AddSubview((UIView)nibPair);
            }
            else
            {
                var container = (CiAccordion)nibPair;
            
                foreach (var view in container.Subviews)
                {
                    view.RemoveFromSuperview();
                    AddSubview(view);
                }
            }
            // Clipping is needed for the corner radius set below to trim the content.
            Container.ClipsToBounds = true;
            
            // Pins Container to all four edges of this view with zero spacing; Container is an
            // outlet, so this depends on the Instantiate call above having connected it.
            var vFormat = "V:|-(0)-[contentView]-(0)-|";
            var hFormat = "H:|-(0)-[contentView]-(0)-|";
            var views = NSDictionary.FromObjectAndKey(Container, new NSString("contentView"));
            var constraintsV = NSLayoutConstraint.FromVisualFormat(vFormat, 0, new NSDictionary(), views);
            var constraintsH = NSLayoutConstraint.FromVisualFormat(hFormat, 0, new NSDictionary(), views);
            
            Container.Layer.CornerRadius = 2;
            AddConstraints(constraintsV);
            AddConstraints(constraintsH);
            
            this.ViewToExpand.LayoutMargins = new UIEdgeInsets(top: 0, left: 0, bottom: 0, right: 0);

            TitleLabel.TextAlignment = UITextAlignment.Left;
            SubtitleLabel.TextAlignment = UITextAlignment.Left;
           
            SwitchView.SwitchCorner = SwitchCorner.TopRight;
        }

        /// <summary>
        /// The first LayoutIfNeeded flushes pending layout so an enclosing animation starts from
        /// the current frames; the second applies the new constraint set. Unlike
        /// SetConstraintsAccordingToSwitchPosition, three outlets are used without null checks, so
        /// they have to be connected.
        /// </summary>
        private void UpdateTitleConstraints()
        {
            this.LayoutIfNeeded();

            TitleSubtitleMiddleConstraint.Active = SwitchView.On;
            TitleBottomContainerConstraint.Active = !SwitchView.On;
            TopViewToExpandConstraint.Active = SwitchView.On;
            
            if(this.BottomViewToExpandConstraint != null)
            {
                this.BottomViewToExpandConstraint.Active = SwitchView.On;
            }

            this.LayoutIfNeeded();
        }
        
        /// <summary>
        /// Precedence is disabled, then highlighted, then switch on, then normal. Disabled forces
        /// the switch off and highlighted forces it on, so these branches also change switch state,
        /// not only colors.
        /// </summary>
        private void SetTitleColorForState()
        {
            if (!Enabled)
            {
                TitleLabel.TextColor = R.Color.AccordionTitleDisabledTextColorScheme();
                SwitchView.AccentColor = AppColorList.UIOxfordBlue.ToNativeColor();
                SwitchView.On = false;
            }
            else if (Highlighted)
            {
                // In the highlighted state the title takes the top divider's scheme color rather
                // than a title color.
                TitleLabel.TextColor = CurrentScheme.TopDividerViewBackgroundColor.ToNativeColor();
                SwitchView.On = true;
                SwitchView.AccentColor = AppColorList.UIOxfordBlue.ToNativeColor();
            }
            else if (SwitchView.On)
            {
                TitleLabel.TextColor = CurrentScheme.TitleTouchDownTextColor.ToNativeColor();
                SwitchView.On = true;
                SwitchView.AccentColor = CurrentScheme.TitleBackgroundColor.ToNativeColor();
            }
            else
            {
                TitleLabel.TextColor = CurrentScheme.TitleNormalTextColor.ToNativeColor();
                SwitchView.AccentColor = AppColorList.UIOxfordBlue.ToNativeColor();
            }
        }
        
        /// <summary>
        /// Acts only on changes to On, and only when the switch and the area disagree. For example
        /// On=true with Hidden=true means expand, and On=false with Hidden=false means collapse; a
        /// repeat notification where they already match is ignored.
        /// </summary>
        private void OnSwitchPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (nameof(SwitchView.On) == e.PropertyName &&
                SwitchView.On == ViewToExpand.Hidden)
            {
                OnSwitchStateChanged();
            }
        }
        #endregion

        #region Outlets
        /// <summary>
        /// These private outlets are filled when XibLoad instantiates the nib with this instance as
        /// owner.
        /// </summary>
        [Outlet]
        private UIView BottomDivider { set; get; }

        [Outlet]
        private NSLayoutConstraint BottomInfoViewConstraint { set; get; }

        [Outlet]
        private NSLayoutConstraint BottomViewToExpandConstraint { set; get; }

        [Outlet]
        private UIView Container { set; get; }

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
        private NSLayoutConstraint TopViewToExpandConstraint { set; get; }
        
        [Outlet]
        private CiMarketDirectionSegmentedControlView ViewToExpand { set; get; }
        #endregion

        /// <summary>
        /// Each outlet is disposed and nulled after a null check, so a second call finds nulls and
        /// does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (BottomDivider != null)
            {
                BottomDivider.Dispose();
                BottomDivider = null;
            }

            if (BottomInfoViewConstraint != null)
            {
                BottomInfoViewConstraint.Dispose();
                BottomInfoViewConstraint = null;
            }

            if (BottomViewToExpandConstraint != null)
            {
                BottomViewToExpandConstraint.Dispose();
                BottomViewToExpandConstraint = null;
            }

            if (Container != null)
            {
                Container.Dispose();
                Container = null;
            }

            if (SubtitleLabel != null)
            {
                SubtitleLabel.Dispose();
                SubtitleLabel = null;
            }

            if (Switch != null)
            {
                Switch.Dispose();
                Switch = null;
            }

            if (TitleBottomContainerConstraint != null)
            {
                TitleBottomContainerConstraint.Dispose();
                TitleBottomContainerConstraint = null;
            }

            if (TitleLabel != null)
            {
                TitleLabel.Dispose();
                TitleLabel = null;
            }

            if (TitleSubtitleMiddleConstraint != null)
            {
                TitleSubtitleMiddleConstraint.Dispose();
                TitleSubtitleMiddleConstraint = null;
            }

            if (TopDivider != null)
            {
                TopDivider.Dispose();
                TopDivider = null;
            }

            if (TopViewToExpandConstraint != null)
            {
                TopViewToExpandConstraint.Dispose();
                TopViewToExpandConstraint = null;
            }

            if (this.ViewToExpand != null)
            {
                this.ViewToExpand.Dispose();
                this.ViewToExpand = null;
            }
        }
    }
}
