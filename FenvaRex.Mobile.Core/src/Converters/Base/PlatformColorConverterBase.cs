/*
 * Base for color converters that depend on a color state manager. The manager comes in through the
 * constructor and is kept for subclasses to read.
 */
using MvvmCross.Converters;
using FenvaRex.Mobile.Core.StateManagers.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Base
{
    public abstract class PlatformColorConverterBase<TStateManager> : MvxValueConverter
        where TStateManager : class, IColorStateManager
    {
        private const string ConverterName = "PlatformColor";

        private static readonly string StateManagerName = typeof(TStateManager).Name;

        protected readonly TStateManager StateManager;

        protected PlatformColorConverterBase(TStateManager stateManager)
        {
            StateManager = stateManager;
        }

        /// <summary>
        /// The registration name is built from a fixed prefix and the manager type's name, once per
        /// closed generic type. For example, ThemeColorStateManager gives
        /// "PlatformColorThemeColorStateManager".
        /// </summary>
        public static string Name { get; } = ConverterName + StateManagerName;
    }
}
