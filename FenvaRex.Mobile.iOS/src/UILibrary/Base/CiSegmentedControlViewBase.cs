/*
 * Abstract base for a row of segment buttons, one per entry of an enum-to-title dictionary, with
 * one entry tracked as the current segment. Assigning SegmentsSource rebuilds the buttons inside
 * an edge-pinned Container. Assigning CurrentSegment restyles them. A tap updates the current
 * segment, restyles with animation and raises PropertyChanged for CurrentSegment so bindings see
 * the choice. Tap handlers are weak subscriptions created when the view has a superview and
 * disposed when it is removed. Subclasses supply the layout through two abstract methods and may
 * use the chaining and constraint-swapping helpers. A spotlight object, when set, receives the
 * buttons and is invalidated after each restyle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Buttons;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary.Base.Interfaces;
using CoreGraphics;
using Foundation;
using MvvmCross;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.WeakSubscription;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.Base
{
    /// <summary>
    /// Base class for all Ci segmented controls.
    /// </summary>
    public abstract class CiSegmentedControlViewBase : UIView, ICiViewBase, ISpotlightPOHolder, INotifyPropertyChanged, INotifyPropertyChanging
    {
        #region Fields
        /// <summary>
        /// Null until assigned or tapped; compared with Equals, so a null or unknown value matches
        /// no button and every button is styled inactive.
        /// </summary>
        private Enum _currentSegment;
        private Dictionary<Enum, string> _segmentsSource;
        /// <summary>
        /// Holds whatever ActivateConstraints activated last, so the next call can deactivate
        /// exactly those.
        /// </summary>
        private List<NSLayoutConstraint> _currentActiveConstraints;
        private ISpotlightPO _spotlightPO;
        private NSLayoutConstraint _containerHeightConstraint;
        #endregion

        #region Class lifecycle
        /// <summary>
        /// Every constructor runs InitalizeView, so Buttons, WeakSubsrcibes and Container exist
        /// before any setter or layout pass touches them.
        /// </summary>
        public CiSegmentedControlViewBase()
        {
            InitalizeView();
        }
        
        /// <inheritdoc />
        public CiSegmentedControlViewBase(IntPtr handle)
            : base(handle)
        {
            InitalizeView();
        }
        
        /// <inheritdoc />
        public CiSegmentedControlViewBase(NSCoder coder)
            : base(coder)
        {
            InitalizeView();
        }
        
        /// <inheritdoc />
        public CiSegmentedControlViewBase(CGRect frame)
            : base(frame)
        {
            InitalizeView();
        }
        #endregion
        
        #region Events
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;
        
        public event PropertyChangingEventHandler PropertyChanging;
        #endregion
        
        #region Properties
        /// <summary>
        /// Base FuturesTheme repository.
        /// </summary>
        public IThemeRepository ThemeRepository { get; } = Mvx.IoCProvider.Resolve<IThemeRepository>();
        
        /// <inheritdoc />
        public ISpotlightPO SpotlightPO
        {
            // Gets a snapshot list of the current buttons; buttons rebuilt later by SegmentsSource
            // are not passed on. Buttons is non-null after construction, so the throw fires only
            // if it has been cleared to null. An empty list is passed if SegmentsSource has not
            // been set yet. A null value throws on the first dereference.
            set
            {
                _spotlightPO = value;
                _spotlightPO.SourceView = Buttons?.Keys.ToList<UIView>() ?? throw new Exception("View hasn't been initialized yet.");
                _spotlightPO.ParentView = this;
            }
        }
        
        /// <summary>
        /// Sets segment source.
        /// </summary>
        public Dictionary<Enum, string> SegmentsSource
        {
            // A null or empty dictionary is ignored by CreateButtons, leaving the previous buttons
            // in place.
            set
            {
                _segmentsSource = value;
                CreateButtons();
            }
        }
        
        /// <summary>
        /// Sets current active segment.
        /// </summary>
        public Enum CurrentSegment
        {
            // Unlike a tap, this setter raises no PropertyChanged and restyles without animation.
            set
            {
                _currentSegment = value;
                
                ApplyStyle();
            }
        }
        
        /// <inheritdoc />
        public override bool Hidden
        {
            // Hides the Container instead of the view itself and mirrors visibility to the
            // spotlight object. Only the setter is overridden, so reading Hidden still returns the
            // inherited value.
            set
            {
                Container.Hidden = value;
                if (_spotlightPO != null)
                {
                    _spotlightPO.IsVisible = !value;
                }
            }
        }
        
        /// <summary>
        /// Gets button by enum.
        /// </summary>
        /// <param name="value">enum value.</param>
        public UIButton this[Enum value] => Buttons.FirstOrDefault(x => Equals(x.Value, value)).Key;

        /// <summary>
        /// Container <see cref="UIView"/> for controls.
        /// </summary>
        protected UIView Container { get; private set; }

        /// <summary>
        /// Gets or sets the buttons.
        /// </summary>
        /// <value>The buttons.</value>
        protected Dictionary<UIButton, Enum> Buttons { get; private set; }
        
        /// <summary>
        /// Stores references to the subscribed events.
        /// </summary>
        protected List<MvxWeakEventSubscription<UIButton>> WeakSubsrcibes { get; private set; }
        
        /// <summary>
        /// Scheme for the current segment's button; the inactive scheme below styles all the
        /// others.
        /// </summary>
        private ButtonColorScheme ActiveScheme => ThemeRepository.ActiveScheme.ButtonColorScheme;

        private ButtonColorScheme InactiveScheme => ThemeRepository.ActiveScheme.InactiveButtonColorScheme;
        #endregion
        
        #region Abstract methods
        /// <summary>
        /// Sets constraints for buttons.
        /// </summary>
        protected abstract void SetConstraintsForButtons();

        /// <summary>
        /// Sets constraints for container.
        /// </summary>
        protected abstract void SetConstraintsForContainer();
        #endregion
        
        #region Virtual methods
        /// <summary>
        /// Sets style for view.
        /// </summary>        
        /// <param name="animate">Wether change color in animation</param>
        public void ApplyStyle(bool animate = false)
        {
            // The animated path invalidates the spotlight in the completion callback, after the
            // 0.25 s color change has finished. The early return keeps the styles from being
            // applied twice.
            if (animate)
            {
                UIView.AnimateNotify(
                    duration: 0.25d,
                    animation: SetButtonsStyles,
                    completion: (_ => _spotlightPO?.Invalidate()));
                
                return;
            }
            SetButtonsStyles();
            
            _spotlightPO?.Invalidate();
        }
        #endregion
        
        #region Overriden methods
        /// <inheritdoc />
        public override void LayoutSubviews()
        {
            // Fonts are re-equalized on every layout pass because label sizes depend on the final
            // button widths.
            base.LayoutSubviews();
            
            SetBorder();
            
            EqualizeFonts();
        }
        
        /// <summary>
        /// Sets colors manually for UI elements.
        /// </summary>
        public void SetColors()
        {
            
        }

        /// <inheritdoc />
        public override void WillMoveToSuperview(UIView newsuper)
        {
            // A null new superview means removal, so subscriptions are disposed; otherwise each
            // current button gets a weak TouchUpInside subscription to OnButtonClick.
            base.WillMoveToSuperview(newsuper);
        
            if (newsuper == null)
            {                
                CleanWeakSubscribe();
                return;
            }
        
            var keys = Buttons.Keys.ToArray();
            
            foreach (var key in keys)
            {
                var weakEventSubscription = new MvxWeakEventSubscription<UIButton>(key,
                    nameof(UIButton.TouchUpInside), OnButtonClick);
                WeakSubsrcibes.Add(weakEventSubscription);
            }
        }
        
        /// <inheritdoc />
        public override void RemoveFromSuperview()
        {
            H.OnNotNull(_containerHeightConstraint, constraint => constraint.Constant = 0);
        
            base.RemoveFromSuperview();
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Adds constraints to subviews.
        /// </summary>
        protected void AddChainConstraints()
        {
            // For n subviews this adds n-1 pairs: each view's trailing edge meets the next one's
            // leading edge, and their widths are equal. Three buttons give four constraints, and
            // zero or one subview adds none. The outer edges of the first and last views are left
            // to the subclass. Constraints are added to this view, not to Container.
            for (var i = 0; i < Container.Subviews.Length - 1; i++)
            {
                var currentView = Container.Subviews[i];
                var nextView = Container.Subviews[i + 1];
                currentView.SetNeedsLayout();
                nextView.SetNeedsLayout();
                
                this.AddConstraints(new[]
                {
                    NSLayoutConstraint.Create(
                        currentView, NSLayoutAttribute.Trailing, NSLayoutRelation.Equal, nextView,
                        NSLayoutAttribute.Leading, 1, 0),
                    NSLayoutConstraint.Create(
                        currentView, NSLayoutAttribute.Width, NSLayoutRelation.Equal, nextView,
                        NSLayoutAttribute.Width, 1, 0)
                });
            }
        }
        
        /// <summary>
        /// Activates constraints after deactivating the previously activated ones.
        /// </summary>
        /// <param name="constraints">Array of new constraints to activate.</param>
        protected void ActivateConstraints(params NSLayoutConstraint[] constraints)
        {
            // Deactivates the previous set before activating the new one, so two layouts are never
            // active at once.
            _currentActiveConstraints.ForEach(constraint => constraint.Active = false);
            _currentActiveConstraints.Clear();
            
            NSLayoutConstraint.ActivateConstraints(constraints);
            _currentActiveConstraints.AddRange(constraints);
        }
        
        /// <summary>
        /// Invoked when <see cref="INotifyPropertyChanged.PropertyChanged" /> has changed.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// Invoked when <see cref="INotifyPropertyChanging.PropertyChanging" /> has changed.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        protected virtual void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }
        #endregion
        
        #region Private methods
        private void InitalizeView()
        {
            // The lists and Container are created before anything else because the setters, layout
            // and superview callbacks all read them.
            _currentActiveConstraints = new List<NSLayoutConstraint>();
            Buttons = new Dictionary<UIButton, Enum>();
            WeakSubsrcibes = new List<MvxWeakEventSubscription<UIButton>>();

            Container = new UIView();
            Container.ClipsToBounds = true;
            Container.TranslatesAutoresizingMaskIntoConstraints = false;
            
            AddSubview(Container);
            
            // Container fills this view on all four sides, so the subclass constraints only have
            // to place buttons inside it.
            NSLayoutConstraint.ActivateConstraints(new[]
            {
                Container.LeadingAnchor.ConstraintEqualTo(LeadingAnchor), 
                Container.TrailingAnchor.ConstraintEqualTo(TrailingAnchor),
                Container.TopAnchor.ConstraintEqualTo(TopAnchor),
                Container.BottomAnchor.ConstraintEqualTo(BottomAnchor)
            });
        }
        
        /// <summary>
        /// Rebuilds the button row: drops old subscriptions, removes old buttons from Container,
        /// creates one 48-point-high button per source entry and adds each to Container. Each new
        /// button is a fresh instance, so the dictionary keys never collide.
        /// </summary>
        private void CreateButtons()
        {
            if (this._segmentsSource == null || this._segmentsSource.Count == 0)
            {
                return;
            }

            // Subscriptions are dropped first because they point at buttons about to be discarded.
            CleanWeakSubscribe();
            foreach (var oldButton in Buttons.Keys)
            {
                oldButton.RemoveFromSuperview();
            }

            Buttons = this._segmentsSource.ToDictionary(
                x =>
                {
                    var button = new UIButton();
                    button.TranslatesAutoresizingMaskIntoConstraints = false;
                    button.HeightAnchor.ConstraintEqualTo(48).Active = true;
                    button.SetTitle(x.Value, UIControlState.Normal);
                    return button;
                },
                x => x.Key);

            foreach (var buttonspair in Buttons)
            {
                Container.AddSubview(buttonspair.Key);
            }

            // Subscriptions are made here only when the view already has a superview; otherwise
            // WillMoveToSuperview makes them on attach.
            if (Superview != null)
            {
                foreach (var key in Buttons.Keys)
                {
                    WeakSubsrcibes.Add(new MvxWeakEventSubscription<UIButton>(key,
                        nameof(UIButton.TouchUpInside), OnButtonClick));
                }
            }
            // If the stored current segment matches none of the new entries, every button is
            // styled inactive.
            ApplyStyle();
        }
        
        /// <summary>
        /// Tapping the current segment does nothing. Any other tap updates the segment, restyles
        /// with animation and then notifies, so listeners read the new value.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            var sendedButton = (UIButton)sender;
            
            if (Equals(_currentSegment, Buttons[sendedButton]))
            {
                return;
            }
            
            _currentSegment = Buttons[sendedButton];
            
            ApplyStyle(true);
            
            OnPropertyChanged(nameof(CurrentSegment));
        }
        
        private void SetBorder()
        {
            
        }
        
        /// <summary>
        /// Color keys are resolved against the active theme scheme. A white background gets a drop
        /// shadow, with MasksToBounds off so the shadow can draw outside the layer. A border is set
        /// only when a border key is given.
        /// </summary>
        private void SetButtonColors(UIButton button, string backgroundColorKey, string titleColorKey, string borderColorKey)
        {
            var colorScheme = ThemeRepository.ActiveScheme;
            
            button.SetTitleColor(colorScheme.GetValueByKey<UIColor>(titleColorKey), UIControlState.Normal);
            
            if (colorScheme.GetValueByKey<UIColor>(backgroundColorKey) == UIColor.White)
            {
                button.Layer.ShadowRadius = 4;
                button.Layer.ShadowColor = UIColor.Black.CGColor;
                button.Layer.ShadowOpacity = (float)0.25;
                button.Layer.ShadowOffset = new CGSize(1, 1);
                button.Layer.MasksToBounds = false;
            }
            button.Layer.CornerRadius = 2.0f;
            if(borderColorKey != null)
            {
                button.Layer.BorderWidth = 1.5f;
                button.Layer.BorderColor = colorScheme.GetValueByKey<UIColor>(borderColorKey).CGColor;
            }
            
            button.BackgroundColor = colorScheme.GetValueByKey<UIColor>(backgroundColorKey);
        }

        /// <summary>
        /// Sizes each title label, then applies the largest point size to all buttons clamped to
        /// 14–17 by SetFontForButton. Sizes 12 and 15 give 15 for both, 20 becomes 17, and a lone
        /// 12 becomes 14.
        /// </summary>
        private void EqualizeFonts()
        {
            if (Buttons.Count == 0)
            {
                return;
            }

            foreach (var pair in Buttons)
            {
                pair.Key.TitleLabel.SizeToFit();
            }

            var maxFont = Buttons.Keys.Select(button => button.TitleLabel.Font.PointSize).Max();
            
            foreach (var button in Buttons.Keys)
            {
                SetFontForButton(button, maxFont);
            }
        }
        
        /// <summary>
        /// Container constraints are set before button constraints, since the buttons are laid out
        /// inside it.
        /// </summary>
        private void SetConstraintsForView()
        {
            SetConstraintsForContainer();
            SetConstraintsForButtons();
        }
        
        /// <summary>
        /// Deactivates every constraint held by each button and by Container, including the
        /// 48-point height constraints created in CreateButtons.
        /// </summary>
        private void ClearConstraints()
        {
            foreach (var button in Buttons.Keys)
            {
                NSLayoutConstraint.DeactivateConstraints(button.Constraints);
            }

            NSLayoutConstraint.DeactivateConstraints(Container.Constraints);
        }

        /// <summary>
        /// Each button is active when it maps to the current segment. For the active one, any
        /// direct UIButton subview whose first subview is also a UIButton is treated as an outline:
        /// the outline is shown and the inner button gets the nested background with a border in
        /// the outer background color.
        /// </summary>
        private void SetButtonsStyles()
        {
            foreach (var buttonPair in Buttons)
            {
                var isActive = Equals(_currentSegment, buttonPair.Value);
                var colors = isActive ? ActiveScheme : InactiveScheme;
                
                SetButtonColors(buttonPair.Key, colors.BackgroundKey, colors.TextKey, colors.BorderKey);
                
                if (isActive)
                {
                    bool WrongSubviewType(UIView v)
                    {
                        return !(v is UIButton);
                    }

                    foreach (var outlineView in buttonPair.Key.Subviews)
                    {
                        if (WrongSubviewType(outlineView) || WrongSubviewType(outlineView.Subviews[0]))
                        {
                            continue;
                        }

                        var outlineButton = (UIButton)outlineView;
                        var innerButton = (UIButton)outlineView.Subviews[0];
                        
                        outlineButton.Hidden = false;
                        
                        SetButtonColors(innerButton, colors.NestedBackgroundKey, null, colors.BackgroundKey);
                    }
                }
            }
        }
        
        /// <summary>
        /// Clamps the requested size to the range 14–17, so 12 becomes 14, 16 stays 16 and 20
        /// becomes 17.
        /// </summary>
        private void SetFontForButton(UIButton button, nfloat size)
        {
            var font = button.TitleLabel.Font.WithSize(size);

            if (font.PointSize > 17)
            {
                font = font.WithSize(17);
            }
            if (font.PointSize < 14)
            {
                font = font.WithSize(14);
            }
            
            button.TitleLabel.Font = font;
        }
        
        /// <summary>
        /// Disposes each subscription, tolerating null entries, then empties the list so a later
        /// attach starts fresh.
        /// </summary>
        private void CleanWeakSubscribe()
        {
            WeakSubsrcibes.ForEach(subscription => subscription?.Dispose());
            WeakSubsrcibes.Clear();
        }
        #endregion
    }
}
