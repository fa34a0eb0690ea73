/*
 * Converts System.Drawing colors into Android colors for bindings. The generic converter first
 * asks a color state manager to resolve the bound value and parameter, then converts the result.
 * The other three take a color directly, and two of them pair it with a string parameter in a
 * tuple.
 */
using System;
using System.Drawing;
using System.Globalization;
using FenvaRex.Mobile.Core.StateManagers.Interfaces;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Base
{
    public class PlatformColorConverter<TStateManager> : Core.Converters.Base.PlatformColorConverterBase<TStateManager>
        where TStateManager : class, IColorStateManager
    {
        public PlatformColorConverter(TStateManager stateManager) : base(stateManager)
        {
        }

        /// <summary>
        /// The null-conditional stops the whole chain, so with no state manager the binding gets
        /// null rather than a color.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            StateManager?.GetValue(value, parameter).ToAndroidColor();
    }

    /// <summary>
    /// Plain conversion with no parameter or state lookup, done through the ToAndroidColor
    /// extension.
    /// </summary>
    public class PlatformColorConverter : MvxValueConverter<Color, Android.Graphics.Color>
    {
        protected override Android.Graphics.Color Convert(Color value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return value.ToAndroidColor();
        }
    }

    /// <summary>
    /// Produces a (color, string) pair for views that need a color together with a text setting
    /// taken from the binding parameter.
    /// </summary>
    public class PlatformColorWithStringParametersConverter : MvxValueConverter<Color, (Android.Graphics.Color, string)>
    {
        /// <summary>
        /// Fallback when the parameter is not a string: white with an empty string. The bound color
        /// is then ignored.
        /// </summary>
        private readonly (Android.Graphics.Color, string) _defaultSettings = new(Android.Graphics.Color.White, string.Empty);

        protected override (Android.Graphics.Color, string) Convert(Color value, Type targetType, object parameter, CultureInfo culture) =>
            parameter is not string stringParameter
                ? _defaultSettings
                : (value.ToAndroidColor(), stringParameter);
    }

    /// <summary>
    /// Same as PlatformColorWithStringParametersConverter, but the value is already an Android
    /// color and is passed through unconverted.
    /// </summary>
    public class ColorWithStringParametersConverter : MvxValueConverter<Android.Graphics.Color, (Android.Graphics.Color, string)>
    {
        private readonly (Android.Graphics.Color, string) _defaultSettings = new(Android.Graphics.Color.White, string.Empty);

        protected override (Android.Graphics.Color, string) Convert(Android.Graphics.Color value, Type targetType, object parameter, CultureInfo culture) =>
            parameter is not string stringParameter
                ? _defaultSettings
                : (value, stringParameter);
    }
}
