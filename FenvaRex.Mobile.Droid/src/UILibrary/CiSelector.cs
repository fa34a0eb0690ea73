/*
 * A toggle-style selector control built on a ConstraintLayout that holds two stacked image views.
 * Its Checked and Enabled values pick one of four selector states, and each state's icon and
 * colors come from the scheme registered for the current SelectorStyle, with colors resolved
 * through the theme repository. When the state changes, the icon cross-fades over 300 ms by giving
 * the target drawable to whichever view is not fully visible and animating the alphas. A click
 * toggles Checked while the control is attached to a window, and Checked and Enabled changes are
 * raised through PropertyChanged for binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Schemes.Selectors;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions;
using FenvaRex.Mobile.Droid.Listeners;
using Java.Interop;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.UILibrary;

[Register("fenvarex.mobile.droid.uilibrary.CiSelector")]
public class CiSelector : ConstraintLayout, ICiViewBase, ISpotlightPOHolder, IMvxBindingContextOwner, INotifyPropertyChanged
{
    /// <summary>
    /// Alpha targets for the two image views. The swap logic treats a view as visible only when its
    /// alpha is exactly 1.
    /// </summary>
    private const int VisibleViewAlpha = 1;
    private const int InvisibleViewAlpha = 0;

    private Dictionary<SelectorState, Drawable> _selectorDrawables;
    /// <summary>
    /// State before the latest UpdateSelectorState call. It stays null until the first state
    /// update, so the first icon is set without animation.
    /// </summary>
    private SelectorState? _previousSelectorState;
    private SelectorStyle _selectorStyle;
    private bool _checked;
    private ImageView _startImageView;
    private ImageView _endImageView;
    private ValueAnimator _imageChangeValueAnimator;
    private ISpotlightPO _spotlightPO;

    public CiSelector(Context context) : base(context) => Initialize(context);
    public CiSelector(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize(context, attrs);

    public CiSelector(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) =>
        Initialize(context, attrs, defStyleAttr);

    /// <summary>
    /// Runtime wrapping constructor: it does not call Initialize, so the image views and drawable
    /// map are not set up on this path.
    /// </summary>
    protected CiSelector(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public IMvxBindingContext BindingContext { get; set; }
    /// <summary>
    /// Margins in pixels between the icon and the touchable area, recomputed on every SetDimensions
    /// call.
    /// </summary>
    public int TouchableAreaHorizontalPadding { get; private set; }
    public int TouchableAreaVerticalPadding { get; private set; }

    public SelectorStyle SelectorStyle
    {
        get => _selectorStyle;
        set
        {
            // Skipping equal values avoids reloading drawables and re-running the layout update
            // for no change.
            if (_selectorStyle == value)
                return;

            _selectorStyle = value;
            ApplyStyle(true);
        }
    }

    public bool Checked
    {
        get => _checked;
        set
        {
            // The early return keeps an unchanged value from restarting the icon animation or
            // raising PropertyChanged.
            if (_checked == value)
                return;

            _checked = value;
            UpdateSelectorState(true);
            OnPropertyChanged();
        }
    }

    public override bool Enabled
    {
        get => base.Enabled;
        set
        {
            // Same guard as Checked: the state is recomputed and the change is raised only on a
            // real change.
            if (base.Enabled == value)
                return;

            base.Enabled = value;
            UpdateSelectorState(true);
            OnPropertyChanged();
        }
    }

    public ISpotlightPO SpotlightPO 
    { 
        // Created lazily on first read, so the getter never returns null unless null was assigned
        // and then read again.
        get => _spotlightPO ??= new SpotlightPO();
        set => _spotlightPO = value;
    }

    private FenvaRex.Mobile.Core.Schemes.Selectors.Selector.SelectorScheme CurrentScheme => Schemes.Selectors[SelectorStyle];
    /// <summary>
    /// Uses the background and foreground color keys of the current state only. Tints for the other
    /// states are applied per state in SetColorsForSelectorDrawables.
    /// </summary>
    private FenvaRex.Mobile.Core.Schemes.Selectors.Selector.SelectorColorScheme CurrentColorScheme => CurrentScheme.SelectorColorScheme[State];
    private SelectorState State { get; set; }

    [Export]
    public bool GetCheckedProperty() => Checked;

    /// <summary>
    /// The order matters: drawables must be reloaded before they are tinted, and they must be
    /// tinted before SetIcon places them in the image views.
    /// </summary>
    public void ApplyStyle(bool animate = false)
    {
        SetSelectorDrawables();
        SetColors();
        SetIcon(animate);
        SetDimensions();
    }

    public void SetColors()
    {
        SetColorsForSelectorDrawables();

        Color colorBackground = GetColor(CurrentColorScheme.BackgroundColor);
        Color clearColor = GetColor("clearColor");

        _startImageView.SetBackgroundColor(colorBackground);
        _endImageView.SetBackgroundColor(colorBackground);
        // The container itself uses the theme's clearColor key, so only the icon views show the
        // state background.
        SetBackgroundColor(clearColor);
    }

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        // Click is hooked only while attached, so a detached view never toggles.
        AttachEvents();
    }


    protected override void OnDetachedFromWindow()
    {
        base.OnDetachedFromWindow();
        DetachEvents();
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    // Initialization
    private void Initialize(Context context, IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
    {
        _selectorDrawables = new Dictionary<SelectorState, Drawable>();

        this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.widget_ci_selector);

        if (attrs is not null)
        {
            TypedArray typedArray = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.CiSelector, defStyleAttr, defStyleRes);
            // The field is written directly instead of through the setter, so the style is applied
            // once, by the ApplyStyle call at the end. If the attribute is missing, the style
            // falls back to SelectorStyle.Empty.
            _selectorStyle = typedArray.GetEnum(0, SelectorStyle.Empty);
            typedArray.Recycle();
        }

        // Both image views must be resolved before ApplyStyle runs, because every styling step
        // writes to them.
        _startImageView = FindViewById<ImageView>(Resource.Id.widget_ci_selector_image_view);
        _endImageView = FindViewById<ImageView>(Resource.Id.widget_ci_selector_change_image_view);
        
        ApplyStyle();
    }

    private void UpdateSelectorState(bool animate = false)
    {
        // Cancelling first fires the cancel handler, which snaps both alphas to their end values.
        // This lets the next swap read a settled visible view.
        _imageChangeValueAnimator?.Cancel();
        _previousSelectorState = State;
        
        // Example: Checked=true with Enabled=false maps to SelectedDisabled.
        State = (Checked, Enabled) switch
        {
            (true, true) => SelectorState.SelectedNormal,
            (true, false) => SelectorState.SelectedDisabled,
            (false, true) => SelectorState.Normal,
            (false, false) => SelectorState.Disabled
        };
        
        ApplyStyle(animate);
    }

    private void SetSelectorDrawables()
    {
        Enum.GetValues(typeof(SelectorState))
            .OfType<SelectorState>()
            .ToList()
            .ForEach(x =>
            {
                // Every enum state is reloaded from the current scheme's icon map on each style
                // application. Mutate gives each drawable its own state, so tinting it does not
                // change other users of the same resource.
                _selectorDrawables[x] = Context.GetDrawable(CurrentScheme.Icon[x]).Mutate();
            });
    }

    private void SetColorsForSelectorDrawables()
    {
        foreach ((SelectorState state, Drawable drawable) in _selectorDrawables)
        {
            int colorArgbFor = GetArgbColor(CurrentScheme.SelectorColorScheme[state].ForegroundColor);
            drawable.SetTint(colorArgbFor);
        }
    }

    private Color GetColor(string key) => ThemeRepositoryLocator.Repository[key].ToAndroidColor();

    private int GetArgbColor(string key) => GetColor(key).ToArgb();

    private void SetIcon(bool animate = false)
    {
        Drawable targetDrawable = _selectorDrawables[State];

        // Animates only after at least one state update has recorded a previous state. Otherwise
        // the target is set directly on the start view.
        if (animate && _previousSelectorState.HasValue)
        {
            Drawable startDrawable = _selectorDrawables[_previousSelectorState.Value];
            
            // The fully visible view keeps the old drawable and the hidden one receives the
            // target. Example: start alpha 1 and end alpha 0 give start the old icon, end the
            // target, and the fade shows end and hides start.
            _startImageView.SetImageDrawable(GetStartDrawable(startDrawable, targetDrawable));
            _endImageView.SetImageDrawable(GetEndDrawable(startDrawable, targetDrawable));
            
            // The fade is posted, so it runs after the drawables are assigned. Until it runs,
            // _imageChangeValueAnimator still refers to the previous animator.
            Post(() =>
            {
                ImageView imageViewToShow = GetImageViewToShow();
                ImageView imageViewToHide = GetImageViewToHide();
                
                _imageChangeValueAnimator = ValueAnimator.OfFloat(0, 1);
                _imageChangeValueAnimator.SetDuration(300);
                _imageChangeValueAnimator.AddUpdateListener(new AnimationUpdateListener{OnAnimationUpdateAction = animator =>
                {
                    // AnimatedValue goes from 0 to 1, so at 0.25 the hidden view is at alpha 0.25
                    // and the outgoing view is at 0.75.
                    imageViewToHide.Alpha = 1 - (float) animator.AnimatedValue;
                    imageViewToShow.Alpha = (float) animator.AnimatedValue;}
                });
                EventHandler onAnimationCancel = null;
                onAnimationCancel = (sender, args) =>
                {
                    imageViewToHide.Alpha = InvisibleViewAlpha;
                    imageViewToShow.Alpha = VisibleViewAlpha;
                    // The handler unsubscribes itself, so it runs at most once for this animator.
                    _imageChangeValueAnimator.AnimationCancel -= onAnimationCancel;
                };
                _imageChangeValueAnimator.AnimationCancel += onAnimationCancel;
                _imageChangeValueAnimator.Start();
            });
        }
        else
        {
            _startImageView.SetImageDrawable(targetDrawable);
        }
    }

    /// <summary>
    /// If the end view is not fully visible it is the one to fade in. Otherwise the start view is.
    /// </summary>
    private ImageView GetImageViewToShow() => _endImageView.Alpha != VisibleViewAlpha ? _endImageView : _startImageView;
    /// <summary>
    /// This is the complement of GetImageViewToShow when exactly one view is at alpha 1.
    /// </summary>
    private ImageView GetImageViewToHide() => _startImageView.Alpha != VisibleViewAlpha ? _endImageView : _startImageView; 

    private Drawable GetEndDrawable(Drawable startDrawable, Drawable targetDrawable) => _endImageView.Alpha != VisibleViewAlpha ? targetDrawable : startDrawable;
    private Drawable GetStartDrawable(Drawable startDrawable, Drawable targetDrawable) => _startImageView.Alpha != VisibleViewAlpha ? targetDrawable : startDrawable;

    private void SetDimensions()
    {
        SetDimensionsFor(_startImageView);
        SetDimensionsFor(_endImageView);
    }

    private void SetDimensionsFor(ImageView imageView)
    {
        int imageWidth = Context.DpToPx(CurrentScheme.IconWidth);
        int imageHeight = Context.DpToPx(CurrentScheme.IconHeight);

        var layoutParams = (LayoutParams) imageView.LayoutParameters;

        // The icon is centered inside the touchable area by splitting the size difference evenly.
        // Example: a 44 dp area and a 24 dp icon give a 10 dp margin on each side, converted to
        // pixels.
        TouchableAreaHorizontalPadding = Context.DpToPx((CurrentScheme.TouchableAreaWidth - CurrentScheme.IconWidth) / 2);
        TouchableAreaVerticalPadding = Context.DpToPx((CurrentScheme.TouchableAreaHeight - CurrentScheme.IconHeight) / 2);

        // Layout is left untouched when the margins and size already match, which avoids a
        // constraint pass on every state change.
        if (!ShouldUpdateDimensions(layoutParams, TouchableAreaHorizontalPadding, TouchableAreaVerticalPadding, imageWidth, imageHeight))
            return;

        layoutParams.SetMargins(TouchableAreaHorizontalPadding, TouchableAreaVerticalPadding, TouchableAreaHorizontalPadding, TouchableAreaVerticalPadding);
        imageView.LayoutParameters = layoutParams;

        // The current constraints are cloned, so only this view's width and height change when the
        // set is applied back.
        var set = new ConstraintSet();
        set.Clone(this);
        set.ConstrainWidth(imageView.Id, imageWidth);
        set.ConstrainHeight(imageView.Id, imageHeight);
        set.ApplyTo(this);
    }

    private void AttachEvents()
    {
        // Removing the handler before adding it keeps repeated attach calls from subscribing
        // twice.
        Click -= OnClick;
        Click += OnClick;
    }

    private void DetachEvents()
    {
        Click -= OnClick;
    }

    private void OnClick(object sender, EventArgs e)
    {
        // A disabled control ignores clicks, and a checked one can be unchecked by click only if
        // the scheme allows it.
        if (!Enabled || (Checked && !CurrentScheme.CanUncheckByClick))
            return;

        Checked = !Checked;
    }

    /// <summary>
    /// Returns true if any margin differs from the computed padding or if the stored width or
    /// height differs from the icon size in pixels.
    /// </summary>
    private static bool ShouldUpdateDimensions(LayoutParams layoutParameters, int horizontalMargin, int verticalMargin,
        int imageWidth, int imageHeight) =>
        layoutParameters.LeftMargin != horizontalMargin ||
        layoutParameters.RightMargin != horizontalMargin ||
        layoutParameters.TopMargin != verticalMargin ||
        layoutParameters.BottomMargin != verticalMargin ||
        layoutParameters.Width != imageWidth ||
        layoutParameters.Height != imageHeight;
}
