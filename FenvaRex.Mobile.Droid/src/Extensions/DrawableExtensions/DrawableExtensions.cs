/*
 * Makes tinted copies of drawables, either with one color or with per-state colors taken from a
 * ButtonScheme. ToStateListDrawable calls the private overload once each for the pressed, disabled
 * and default states and combines the copies into a StateListDrawable, so an icon recolors itself
 * as its state changes.
 */
using System.Drawing;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Schemes.Buttons;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Extensions.ButtonSchemeExtensions;
using Color = Android.Graphics.Color;

namespace FenvaRex.Mobile.Droid.Extensions.DrawableExtensions
{
    public static class DrawableExtensions
    {
        public static Drawable ToStateListDrawable(
            this Drawable drawable,
            ButtonScheme buttonScheme,
            ColorType colorType,
            int? iconWidth,
            int? iconHeight)
        {
            // Null input gives null, so an optional icon can be passed straight through.
            if (drawable == null)
            {
                return null;
            }

            var pressedState = drawable.ToTintedDrawable(buttonScheme, ButtonState.PRESSED, colorType);
            var disabledState = drawable.ToTintedDrawable(buttonScheme, ButtonState.DISABLED, colorType);
            var defaultState = drawable.ToTintedDrawable(buttonScheme, ButtonState.DEFAULT, colorType);
            
            var stateListDrawable = new StateListDrawable();
            // On a state change the old image fades out over 100 milliseconds.
            stateListDrawable.SetExitFadeDuration(100);
            
            // StateListDrawable uses the first entry whose states match, so the order pressed,
            // disabled, default sets precedence.
            stateListDrawable.AddState(States.Pressed, pressedState);
            stateListDrawable.AddState(States.Disabled, disabledState);
            stateListDrawable.AddState(States.Default, defaultState);
            
            // Without both sizes the bounds are left as they are.
            if (iconWidth.HasValue && iconHeight.HasValue)
            {
                stateListDrawable.SetBounds(0, 0, iconWidth.Value, iconHeight.Value);
            }
            
            return stateListDrawable;
        }
        
        public static Drawable ToTintedDrawable(this Drawable drawable, Color color)
        {
            // Cloning from the constant state and then mutating gives a copy with its own state,
            // so the tint does not reach the source drawable or others that share its state.
            var newDrawable = drawable.GetConstantState().NewDrawable().Mutate();
            newDrawable.SetTint(color);

            return newDrawable;
        }
        
        private static Drawable ToTintedDrawable(
            this Drawable drawable,
            ButtonScheme buttonScheme,
            ButtonState buttonState,
            ColorType colorType)
        {
            var colorArgb = buttonScheme.GetArgbColor(colorType, buttonState);
            var newDrawable = drawable.GetConstantState().NewDrawable().Mutate();
            
            newDrawable.SetTint(colorArgb);

            return newDrawable;
        }
    }
}
