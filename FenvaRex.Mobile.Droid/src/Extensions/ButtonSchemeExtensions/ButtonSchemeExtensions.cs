/*
 * Turns a ButtonScheme into Android colors and drawables for a button's pressed, disabled and
 * default states. GetColor resolves every color: it picks the state's ButtonColorScheme, selects
 * the theme key for the requested ColorType and looks that key up in the theme Repository.
 * ToColorStateList packs those colors into a ColorStateList. ToBackgroundStateListDrawable builds
 * one GradientDrawable per state through AddStates and CreateDrawable, using a real gradient only
 * for the default state.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Schemes.Buttons;
using FenvaRex.Mobile.Droid.Controls.Common;
using SOLRIRO.FenvaRex.Common.Exceptions;
using static FenvaRex.Mobile.Core.Services.Themes.ThemeRepositoryLocator;

namespace FenvaRex.Mobile.Droid.Extensions.ButtonSchemeExtensions;

public static class ButtonSchemeExtensions
{
    public static ColorStateList ToColorStateList(this ButtonScheme buttonScheme, ColorType colorType)
    {
        // Android uses the first entry whose state spec matches, so Pressed is tried before
        // Disabled and Default. The colors array must keep the same order as states.
        int[][] states =
        {
            States.Pressed,
            States.Disabled,
            States.Default
        };

        int[] colors =
        {
            GetArgbColor(buttonScheme, colorType, ButtonState.Pressed),
            GetArgbColor(buttonScheme, colorType, ButtonState.Disabled),
            GetArgbColor(buttonScheme, colorType, ButtonState.Default)
        };

        return new ColorStateList(states, colors);
    }

    public static Drawable ToBackgroundStateListDrawable(this ButtonScheme buttonScheme, int cornerRadius, int borderWidth)
    {
        StateListDrawable drawable = new();
        // Fades out the outgoing state's drawable over 100 ms when the button's state changes.
        drawable.SetExitFadeDuration(100);
        drawable.AddStates(buttonScheme, cornerRadius, borderWidth);
        return drawable;
    }

    public static Color GetColor(this ButtonScheme buttonScheme, ColorType colorType, ButtonState buttonState)
    {
        ButtonColorScheme buttonColorScheme = buttonScheme.ButtonColorScheme[buttonState];
        // Any ColorType outside these seven throws ArgumentOutOfRangeException naming colorType.
        string expression = colorType switch
        {
            ColorType.Background => buttonColorScheme.BackgroundColorKey,
            ColorType.Foreground => buttonColorScheme.ForegroundColorKey,
            ColorType.Border => buttonColorScheme.BorderColorKey,
            ColorType.Shadow => buttonColorScheme.ShadowColorKey,
            ColorType.Icon => buttonColorScheme.IconColorKey,
            ColorType.GradientBackgroundStart => buttonColorScheme.GradientBackgroundStartColorKey,
            ColorType.GradientBackgroundFinish => buttonColorScheme.GradientBackgroundFinishColorKey,
            _ => throw CiException<ArgumentOutOfRangeException>.WithParameterName(nameof(colorType))
        };
        return Repository[expression].ToAndroidColor();
    }

    public static int GetArgbColor(this ButtonScheme buttonScheme, ColorType colorType, ButtonState buttonState)
        => buttonScheme.GetColor(colorType, buttonState).ToArgb();

    private static void AddStates(this StateListDrawable stateListDrawable, ButtonScheme buttonScheme, int cornerRadius, int borderWidth)
    {
        // First match wins here too, but Disabled is added before Pressed. A view matching both
        // specs therefore gets the disabled background, while ToColorStateList gives it the
        // pressed color.
        stateListDrawable.AddState(
            States.Disabled,
            CreateDrawable(buttonScheme, ButtonState.Disabled, cornerRadius, borderWidth));

        stateListDrawable.AddState(
            States.Pressed,
            CreateDrawable(buttonScheme, ButtonState.Pressed, cornerRadius, borderWidth));

        stateListDrawable.AddState(
            States.Default,
            CreateDrawable(buttonScheme, ButtonState.Default, cornerRadius, borderWidth));
    }

    private static GradientDrawable CreateDrawable(
        ButtonScheme buttonScheme,
        ButtonState buttonState,
        int cornerRadius,
        int borderWidth)
    {
        // All four keys are resolved for every state, even when the gradient colors end up unused.
        Color backgroundColor = buttonScheme.GetColor(ColorType.Background, buttonState);
        Color borderColor = buttonScheme.GetColor(ColorType.Border, buttonState);
        Color backgroundGradientStartColor = buttonScheme.GetColor(ColorType.GradientBackgroundStart, buttonState);
        Color backgroundGradientFinishColor = buttonScheme.GetColor(ColorType.GradientBackgroundFinish, buttonState);

        int gradientStartColorArgb;
        int gradientFinishColorArgb;
        if (ShouldSetGradientBackgroundColor(
            buttonScheme,
            buttonState,
            backgroundColor,
            backgroundGradientStartColor,
            backgroundGradientFinishColor))
        {
            gradientStartColorArgb = backgroundGradientStartColor.ToArgb();
            gradientFinishColorArgb = backgroundGradientFinishColor.ToArgb();
        }
        else
        {
            gradientStartColorArgb = backgroundColor.ToArgb();
            gradientFinishColorArgb = backgroundColor.ToArgb();
        }

        // When no gradient applies, both stops are the background color, so the TopBottom gradient
        // renders as a solid fill.
        int[] colors =
        {
            gradientStartColorArgb,
            gradientFinishColorArgb
        };

        GradientDrawable drawable = new(
            GradientDrawable.Orientation.TopBottom,
            colors);

        drawable.SetStroke(borderWidth, borderColor);
        drawable.SetCornerRadius(cornerRadius);

        return drawable;
    }

    private static bool ShouldSetGradientBackgroundColor(
        ButtonScheme buttonScheme,
        ButtonState buttonState,
        Color backgroundColor,
        Color gradientStartColor,
        Color gradientFinishColor)
    {
        // A gradient needs all three conditions: the default state, a gradient scheme, and at
        // least one stop that differs from the background. For example, a pressed button is drawn
        // solid, and so is a gradient scheme whose two stops both equal the background.
        return buttonState == ButtonState.Default && 
               buttonScheme.IsGradientBackground && 
               (!backgroundColor.Equals(gradientStartColor) || !backgroundColor.Equals(gradientFinishColor));
    }
}
