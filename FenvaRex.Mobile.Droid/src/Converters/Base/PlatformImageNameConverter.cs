/*
 * Resolves a bound value and parameter into an image name through the injected image-name state
 * manager from the base class.
 */
using System;
using System.Globalization;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.StateManagers.Interfaces;

namespace FenvaRex.Mobile.Droid.Converters.Base
{
    public class PlatformImageNameConverter<TStateManager> : PlatformImageNameConverterBase<TStateManager>
        where TStateManager : class, IImageNameStateManager
    {
        public PlatformImageNameConverter(TStateManager stateManager) : base(stateManager)
        {
        }

        /// <summary>
        /// With no state manager the result is null, so the binding gets no image name.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            StateManager?.GetValue(value, parameter);
    }
}
