/*
 * An abstract segmented control that creates one Button per SegmentsSource entry and maps each
 * button to its enum key. It tracks the selected key in CurrentSegment. Clicking a button sets
 * CurrentSegment, which raises PropertyChanging and PropertyChanged around restyling. ApplyStyle
 * builds an active and an inactive rounded background for every button, and SetColors gives the
 * selected button the active one. Subclasses supply the Scheme and position the buttons through
 * SetConstraintsForButtons, which OnMeasure calls when the measured width changes.
 * AfterCreateButtons is a further hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Buttons;
using FenvaRex.Mobile.Core.Schemes.Selectors.SegmentedControls;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions;
using MvvmCross.Platforms.Android.WeakSubscription;
using MvvmCross.Platforms.Android.Binding.Views;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Droid.UILibrary.Base
{
    public abstract class CiSegmentedControlViewBase : ConstraintLayout, ICiViewBase, ISpotlightPOHolder, INotifyPropertyChanged, INotifyPropertyChanging
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public IThemeRepository ThemeRepository => ThemeRepositoryLocator.Repository;
        /// <summary>
        /// Assigning restyles at once.
        /// </summary>
        public SegmentedControlType Type
        {
            get => _type;
            set
            {
                _type = value;
                ApplyStyle();
            }
        }
        /// <summary>
        /// Assigning rebuilds every button, created in the dictionary's enumeration order.
        /// </summary>
        public Dictionary<Enum, string> SegmentsSource
        {
            get => _segmentsSource;
            set
            {
                _segmentsSource = value;
                CreateButtons();
            }
        }
        /// <summary>
        /// Equals compares boxed enum values by value. Setting the current value again returns
        /// early and raises no events. PropertyChanging fires before the field changes, and
        /// PropertyChanged fires after colors and fonts are updated.
        /// </summary>
        public Enum CurrentSegment
        {
            get => _currentSegment;
            set
            {
                if (Equals(_currentSegment, value))
                {
                    return;
                }

                OnPropertyChanging();
                _currentSegment = value;
                SetColors();
                foreach (var button in Buttons.Keys)
                {
                    SetTextStyle(button);
                }

                OnPropertyChanged();
            }
        }
        public ISpotlightPO SpotlightPO
        {
            get => _spotlightPO ??= new SpotlightPO();
            set => _spotlightPO = value;
        }

        /// <summary>
        /// Propagates to the existing buttons. Buttons created later copy Enabled in CreateButtons.
        /// </summary>
        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                foreach (var button in Buttons.Keys)
                {
                    button.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Reverse lookup from key to button by linear scan. It returns null when Buttons is null
        /// or no button has that key, because the default KeyValuePair has a null Key.
        /// </summary>
        public Button this[Enum key]
        {
            get => Buttons?.FirstOrDefault(x => Equals(x.Value, key)).Key;
        }
        protected Dictionary<Button, Enum> Buttons
        {
            get;
            private set;
        }
        protected Dictionary<Button, Drawable> EnabledBackgrounds
        {
            get;
            private set;
        }
        protected Dictionary<Button, Drawable> DisabledBackgrounds
        {
            get;
            private set;
        }
        /// <summary>
        /// Colors for the selected segment; InactiveScheme below covers all the other segments.
        /// </summary>
        private ButtonColorScheme ActiveScheme
        {
            get => Scheme.ColorScheme[ButtonState.Active];
        }
        private ButtonColorScheme InactiveScheme
        {
            get => Scheme.ColorScheme[ButtonState.Inactive];
        }
        protected abstract SegmentedControlScheme Scheme
        {
            get;
        }
        private readonly float[] _corners = new float[4];

        private Enum _currentSegment;
        private Dictionary<Enum, string> _segmentsSource;
        private SegmentedControlType _type;
        private ISpotlightPO _spotlightPO;
        /// <summary>
        /// The width SetConstraintsForButtons last ran for. ApplyStyle resets it to 0 so the next
        /// measure lays out the buttons again.
        /// </summary>
        private int _previousMeasureWidth;

        public CiSegmentedControlViewBase(Context context) : base(context)
        {
            Initialize();
        }
        public CiSegmentedControlViewBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(attrs);
        }
        public CiSegmentedControlViewBase(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(attrs, defStyleAttr);
        }
        protected CiSegmentedControlViewBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        public void ApplyStyle(bool animate = false)
        {
            _previousMeasureWidth = 0;
            int borderWidth = Context.DpToPx(Scheme.BorderWidth);
            // int.MaxValue asks for a pill shape from half of Height, e.g. Height 40 gives 20,
            // which then goes through DpToPx. Before the first layout Height is 0, so the radius
            // is 0.
            int cornerRadius = Scheme.CornerRadius == int.MaxValue ? Context.DpToPx((int)(Height * 0.5f)) : Context.DpToPx(Scheme.CornerRadius);
            foreach (var button in Buttons.Keys)
            {
                Array.Clear(_corners, 0, _corners.Length);
                // Enabled backgrounds use the active colors and disabled backgrounds the inactive
                // ones. Both are rebuilt for every button on each call.
                EnabledBackgrounds[button] = TextViewBackgroundExtension.GetRoundedBackground(cornerRadius, cornerRadius, cornerRadius, cornerRadius, (int)ThemeRepository[ActiveScheme.BackgroundColorKey].ToAndroidColor(), borderWidth, (int)ThemeRepository[ActiveScheme.BorderColorKey].ToAndroidColor());
                DisabledBackgrounds[button] = TextViewBackgroundExtension.GetRoundedBackground(cornerRadius, cornerRadius, cornerRadius, cornerRadius, (int)ThemeRepository[InactiveScheme.BackgroundColorKey].ToAndroidColor(), borderWidth, (int)ThemeRepository[InactiveScheme.BorderColorKey].ToAndroidColor());
                SetTextStyle(button);
            }
            SetColors();
        }
        /// <summary>
        /// Relies on ApplyStyle having filled both background dictionaries for every button.
        /// Otherwise the lookups throw KeyNotFoundException.
        /// </summary>
        public void SetColors()
        {
            foreach (var button in Buttons.Keys)
            {
                if (Equals(Buttons[button], _currentSegment))
                {
                    button.SetTextColor(ThemeRepository[ActiveScheme.ForegroundColorKey].ToAndroidColor());
                    button.Background = EnabledBackgrounds[button];
                }
                else
                {
                    button.SetTextColor(ThemeRepository[InactiveScheme.ForegroundColorKey].ToAndroidColor());
                    button.Background = DisabledBackgrounds[button];
                }

                SetTextPaddings(button);
            }
        }

        /// <summary>
        /// Old buttons are removed and the maps cleared first, so a new source replaces the old
        /// one. A null source leaves the control empty and raises no PropertyChanged.
        /// </summary>
        protected virtual void CreateButtons()
        {
            RemoveButtons();
            Buttons.Clear();
            EnabledBackgrounds.Clear();
            DisabledBackgrounds.Clear();
            if (_segmentsSource != null)
            {
                foreach (var element in _segmentsSource)
                {
                    var button = new Button(Context)
                    {
                        Id = GenerateViewId(),
                        Text = element.Value
                    };
                    // Zeroing the platform minimum sizes lets the scheme and constraints decide
                    // each button's size.
                    button.SetMinimumWidth(0);
                    button.SetMinWidth(0);
                    button.SetMinHeight(0);
                    button.SetMinimumHeight(0);
                    button.SetAllCaps(false);
                    button.Enabled = Enabled;
                    // A weak subscription, so the button's Click event does not keep this control
                    // alive.
                    button.WeakSubscribe(nameof(Button.Click), OnButtonClick);
                    AddView(button);
                    Buttons[button] = element.Key;
                }
                ApplyStyle();
                AfterCreateButtons();
                OnPropertyChanged(nameof(Buttons));
            }
        }
        protected virtual void AfterCreateButtons()
        {
        }

        /// <summary>
        /// Hook for subclasses to place buttons for the given measured width in pixels.
        /// </summary>
        protected virtual void SetConstraintsForButtons(int measuredWidth)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // Skips the work when the width is zero, unchanged or there is no source. For example,
            // two measures at 1080 px set constraints only once.
            if (MeasuredWidth <= 0 || _previousMeasureWidth.Equals(MeasuredWidth) || _segmentsSource == null)
            {
                return;
            }

            _previousMeasureWidth = MeasuredWidth;
            SetConstraintsForButtons(MeasuredWidth);
        }

        /// <summary>
        /// Measures the button within the control's bounds and returns the larger of its width and
        /// the scheme MinWidth in pixels. For example, 120 px of text against MinWidth 80 dp at
        /// density 2 (160 px) returns 160.
        /// </summary>
        protected float GetButtonExpectedWidth(Button button)
        {
            button.Measure(MeasureSpec.MakeMeasureSpec(MeasuredWidth, MeasureSpecMode.AtMost),
                MeasureSpec.MakeMeasureSpec(MeasuredHeight, MeasureSpecMode.AtMost));

            float textWidth = button.MeasuredWidth;
            int expectedWidth = Context.DpToPx(Scheme.MinWidth);
            return textWidth > expectedWidth
                ? textWidth
                : expectedWidth;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        protected virtual void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            PropertyChanging?.Invoke(this, new System.ComponentModel.PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// Writes _type directly because the Type setter's ApplyStyle would run before the Buttons
        /// dictionary exists. When no attrs are given, _type stays at its default.
        /// </summary>
        private void Initialize(IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            if (attrs != null)
            {
                var a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.CiSegmentedControlView, defStyleAttr, defStyleRes);
                _type = a.GetEnum(Resource.Styleable.CiSegmentedControlView_segmentedControlType, SegmentedControlType.SingleLine);
                a.Recycle();
            }
            Buttons = new Dictionary<Button, Enum>();
            EnabledBackgrounds = new Dictionary<Button, Drawable>();
            DisabledBackgrounds = new Dictionary<Button, Drawable>();
        }
        private void SetTextPaddings(Button button)
        {
            // int.MinValue means no scheme padding, so the button keeps its own. Otherwise only
            // the left and right padding are set.
            if (Scheme.TextPadding == int.MinValue)
            {
                return;
            }

            int padding = Context.DpToPx(Scheme.TextPadding);
            button.SetPadding(padding, 0, padding, 0);
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            // Ignores events from anything that is not a Button.
            if (!(sender is Button button))
            {
                return;
            }

            CurrentSegment = Buttons[button];
        }
        private void SetTextStyle(Button button)
        {
            // Styling is skipped when the scheme has no font size or no font. The selected button
            // gets SelectedFont, and text auto-sizes between MinFontSize and FontSize in sp steps
            // of FontGranularity.
            if (Scheme.FontSize == int.MinValue || Scheme.Font.IsNullOrEmpty())
            {
                return;
            }

            button.Typeface = Context.GetTypeface(Equals(Buttons[button], _currentSegment) ? Scheme.SelectedFont : Scheme.Font);
            button.Gravity = GravityFlags.Center;
            button.SetMaxLines(1);
            button.SetTextSize(ComplexUnitType.Sp, Scheme.FontSize);
            TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(button, Scheme.MinFontSize, Scheme.FontSize, Scheme.FontGranularity, (int)ComplexUnitType.Sp);
        }

        /// <summary>
        /// Only detaches the views; CreateButtons clears the dictionaries afterwards.
        /// </summary>
        private void RemoveButtons()
        {
            foreach (var button in Buttons)
            {
                RemoveView(button.Key);
            }
        }
    }
}
