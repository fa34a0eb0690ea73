/*
 * Base for image-name converters that depend on an image-name state manager. The manager comes in
 * through the constructor and is kept for subclasses.
 */
using MvvmCross.Converters;
using FenvaRex.Mobile.Core.StateManagers.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Base
{
    public abstract class PlatformImageNameConverterBase<TStateManager> : MvxValueConverter
        where TStateManager : class, IImageNameStateManager
    {
        private const string ConverterName = "PlatformImageName";

        private static readonly string StateManagerName = typeof(TStateManager).Name;

        protected readonly TStateManager StateManager;

        protected PlatformImageNameConverterBase(TStateManager stateManager)
        {
            StateManager = stateManager;
        }

        /// <summary>
        /// The name is built once per closed generic type. For example, a manager type
        /// IconStateManager gives "PlatformImageNameIconStateManager".
        /// </summary>
        public static string Name { get; } = ConverterName + StateManagerName;
    }
}
