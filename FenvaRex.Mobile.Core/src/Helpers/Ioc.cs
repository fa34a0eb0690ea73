using System;
using FenvaRex.Mobile.Core.StateManagers.Interfaces;
using MvvmCross;

namespace FenvaRex.Mobile.Core.Helpers
{
    /// <summary>
    /// What the converters take from the app's container (the assembly sweep registers the state managers).
    /// </summary>
    public static class Ioc
    {
        /// <summary>
        /// The state manager of the given type, or null when none is given or none is registered.
        /// </summary>
        public static IStateManager GetStateManager(Type stateManagerType) =>
            stateManagerType != null && Mvx.IoCProvider.CanResolve(stateManagerType)
                ? Mvx.IoCProvider.Resolve(stateManagerType) as IStateManager
                : null;
    }
}
