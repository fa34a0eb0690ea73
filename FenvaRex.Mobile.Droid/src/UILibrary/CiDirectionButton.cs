// Ignore Spelling: Disabled

using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using AndroidX.AppCompat.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Schemes.Buttons;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Extensions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    /// <summary>
    /// A button whose background is rebuilt as a state list of rounded, bordered rectangles
    /// whenever an appearance property is set. Colors come from ColorSchemes, which are looked up
    /// by a state chosen from IsSelected and Disabled and then resolved through the theme
    /// repository.
    /// </summary>
    public class CiDirectionButton : AppCompatButton, INotifyPropertyChanged
    {
        private int _borderWidth;
        private int _currentCornerRadius;
        private bool _isSelected;
        private bool _disabled;
        private RoundedBorderApplyFor _roundedBorder;
        /// <summary>
        /// Must hold an entry for every state GetPressedState and GetDefaultState can return for
        /// the current flags, because a missing key makes the Dictionary indexer in
        /// SetBackgroundDrawable throw KeyNotFoundException.
        /// </summary>
        private Dictionary<DirectionSelectionButtonState, ButtonColorScheme> _colorSchemes;

        public CiDirectionButton(Context context) : base(context) => Initialize();
        public CiDirectionButton(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize(attrs);
        public CiDirectionButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) => Initialize(attrs, defStyleAttr);
        /// <summary>
        /// Used when the runtime wraps an existing Java object, and unlike the other constructors
        /// it does not call Initialize.
        /// </summary>
        protected CiDirectionButton(nint javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public IThemeRepository ThemeRepository => ThemeRepositoryLocator.Repository;

        public Dictionary<DirectionSelectionButtonState, ButtonColorScheme> ColorSchemes
        {
            get => _colorSchemes;
            set
            {
                _colorSchemes = value;
                UpdateButtonAppearance();
            }
        }

        public int CurrentCornerRadius
        {
            get => _currentCornerRadius;
            set
            {
                _currentCornerRadius = value;
                UpdateButtonAppearance();
            }
        }

        public int BorderWidth
        {
            get => _borderWidth;
            set
            {
                _borderWidth = value;
                UpdateButtonAppearance();
            }
        }

        public bool Disabled
        {
            get => _disabled;
            set
            {
                _disabled = value;
                UpdateButtonAppearance();
            }
        }

        public RoundedBorderApplyFor RoundedBorder
        {
            get => _roundedBorder;
            set
            {
                _roundedBorder = value;
                UpdateButtonAppearance();
            }
        }

        /// <summary>
        /// Unlike the other appearance properties, this one also raises PropertyChanged, after the
        /// background is rebuilt, and it does so on every set, even an unchanged one.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                UpdateButtonAppearance();
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Runs from the public constructors before ColorSchemes can have been set, so the call
        /// below returns early and nothing is drawn yet.
        /// </summary>
        private void Initialize(IAttributeSet? attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            UpdateButtonAppearance();
        }

        /// <summary>
        /// Shared rebuild path for every setter: it builds corner radii, picks two color states and
        /// hands them to SetBackgroundDrawable, once per property set.
        /// </summary>
        private void UpdateButtonAppearance()
        {
            if (ColorSchemes == null)
            {
                return;
            }

            var borderWidth = Context.DpToPx(BorderWidth);
            var cornerRadius = Context.DpToPx(CurrentCornerRadius);
            // Indexes follow SetBackgroundDrawable's order: 0 top-left, 1 top-right, 2
            // bottom-right, 3 bottom-left; corners left at 0 stay square.
            var corners = new float[4];

            switch (RoundedBorder)
            {
                // With None the method leaves before building anything, so the current background
                // stays as it was.
                case RoundedBorderApplyFor.None:
                    return;
                // Left rounds the two left corners and Right the two right ones; for example, a
                // converted radius of 16 gives {16, 0, 0, 16} for Left and {0, 16, 16, 0} for
                // Right.
                case RoundedBorderApplyFor.Left:
                    corners[0] = cornerRadius;
                    corners[3] = cornerRadius;
                    break;
                case RoundedBorderApplyFor.Right:
                    corners[1] = cornerRadius;
                    corners[2] = cornerRadius;
                    break;
            }

            var defaultButtonState = GetDefaultState();
            var pressedButtonState = GetPressedState();

            SetBackgroundDrawable(corners, borderWidth, pressedButtonState, defaultButtonState);
        }

        /// <summary>
        /// Picks the scheme key for the pressed look: Right when selected, Left otherwise, and Left
        /// whenever Disabled is set, whatever the selection.
        /// </summary>
        private DirectionSelectionButtonState GetPressedState()
        {
            var pressedButtonState = IsSelected
                ? DirectionSelectionButtonState.Right
                : DirectionSelectionButtonState.Left;
            if (Disabled)
            {
                pressedButtonState = DirectionSelectionButtonState.Left;
            }

            return pressedButtonState;
        }

        /// <summary>
        /// Picks the resting key: SelectedRight or SelectedLeft, with Disabled overriding both. For
        /// example, IsSelected true and Disabled false give pressed Right and default
        /// SelectedRight, while Disabled true gives Left and DisabledSelected.
        /// </summary>
        private DirectionSelectionButtonState GetDefaultState()
        {
            var defaultButtonState = IsSelected
                ? DirectionSelectionButtonState.SelectedRight
                : DirectionSelectionButtonState.SelectedLeft;
            if (Disabled)
            {
                defaultButtonState = DirectionSelectionButtonState.DisabledSelected;
            }

            return defaultButtonState;
        }

        /// <summary>
        /// Builds three drawables that differ only in colors, sharing corners, border width and
        /// hidden side, and installs them as a StateListDrawable.
        /// </summary>
        private void SetBackgroundDrawable(float[] corners, int borderWidth, DirectionSelectionButtonState pressed,
            DirectionSelectionButtonState defaultState)
        {
            #region Disabled

            var topLeft = corners[0];
            var topRight = corners[1];
            var bottomRight = corners[2];
            var bottomLeft = corners[3];

            // The disabled drawable reads the same scheme entry as the default one, and when
            // Disabled is set that entry is already DisabledSelected.
            var disableBackgroundColor = (int)ThemeRepository[ColorSchemes[defaultState].BackgroundColorKey].ToAndroidColor();
            var disabledBorderWidth = borderWidth;
            var disabledBorderColor = (int)ThemeRepository[ColorSchemes[defaultState].BorderColorKey].ToAndroidColor();

            var removeRightBorder = RoundedBorder == RoundedBorderApplyFor.Left;
            var removeLeftBorder = RoundedBorder == RoundedBorderApplyFor.Right;
            var disabledDrawable = GetDrawable(topLeft, topRight, bottomRight, bottomLeft,
                disableBackgroundColor, disabledBorderWidth, disabledBorderColor, removeLeftBorder, false, removeRightBorder);

            #endregion

            #region Pressed

            topLeft = corners[0];
            topRight = corners[1];
            bottomRight = corners[2];
            bottomLeft = corners[3];

            var pressedBackgroundColor = (int)ThemeRepository[ColorSchemes[pressed].BackgroundColorKey].ToAndroidColor();
            var pressedBorderWidth = borderWidth;
            var pressedBorderColor = (int)ThemeRepository[ColorSchemes[pressed].BorderColorKey].ToAndroidColor();

            removeRightBorder = RoundedBorder == RoundedBorderApplyFor.Left;
            removeLeftBorder = RoundedBorder == RoundedBorderApplyFor.Right;
            var pressedDrawable = GetDrawable(topLeft, topRight, bottomRight, bottomLeft,
                pressedBackgroundColor, pressedBorderWidth, pressedBorderColor, removeLeftBorder, false, removeRightBorder);

            #endregion

            #region Default

            topLeft = corners[0];
            topRight = corners[1];
            bottomRight = corners[2];
            bottomLeft = corners[3];

            var defaultBackgroundColor = (int)ThemeRepository[ColorSchemes[defaultState].BackgroundColorKey].ToAndroidColor();
            var defaultBorderWidth = borderWidth;
            var defaultBorderColor = (int)ThemeRepository[ColorSchemes[defaultState].BorderColorKey].ToAndroidColor();

            removeRightBorder = RoundedBorder == RoundedBorderApplyFor.Left;
            removeLeftBorder = RoundedBorder == RoundedBorderApplyFor.Right;
            var defaultDrawable = GetDrawable(topLeft, topRight, bottomRight, bottomLeft,
                defaultBackgroundColor, defaultBorderWidth, defaultBorderColor, removeLeftBorder, false, removeRightBorder);

            #endregion

            // StateListDrawable uses the first added entry whose state set matches the view's
            // state, so the order of these calls sets priority: disabled over pressed, both over
            // the last.
            var states = new StateListDrawable();
            states.AddState(States.Disabled, disabledDrawable);
            states.AddState(States.Pressed, pressedDrawable);
            states.AddState(States.Default, defaultDrawable);
            Background = states;
            states.JumpToCurrentState();
        }

        private static Drawable GetDrawable(float topLeft, float topRight, float bottomRight, float bottomLeft,
            int backgroundColor, int border = 0, int borderColor = 0x0106000D, bool removeLeftBorder = false,
            bool removeTopBorder = false, bool removeRightBorder = false, bool removeBottomBorder = false)
        {
            var gd = new GradientDrawable();
            gd.SetShape(ShapeType.Rectangle);
            // GradientDrawable expects eight values, an x and a y radius for each corner in the
            // order top-left, top-right, bottom-right, bottom-left, so each radius is given twice
            // to make circular corners.
            gd.SetCornerRadii(new[] { topLeft, topLeft, topRight, topRight, bottomRight, bottomRight, bottomLeft, bottomLeft });
            gd.SetColor(backgroundColor);
            // Splitting the packed int into alpha, red, green and blue and joining them again
            // yields the same color as an Android Color value for SetStroke.
            var color = Android.Graphics.Color.Argb(Android.Graphics.Color.GetAlphaComponent(borderColor), Android.Graphics.Color.GetRedComponent(borderColor), Android.Graphics.Color.GetGreenComponent(borderColor), Android.Graphics.Color.GetBlueComponent(borderColor));
            gd.SetStroke(border, color);
            // A negative inset pushes that edge of the shape outward by the border width, so the
            // stroke on that side lies outside the view's bounds and is not seen. For example,
            // border 3 with removeRightBorder gives insets (0, 0, -3, 0).
            var result = new InsetDrawable(gd, removeLeftBorder ? -border : 0, removeTopBorder ? -border : 0,
                removeRightBorder ? -border : 0, removeBottomBorder ? -border : 0);
            return result;
        }
    }
}
