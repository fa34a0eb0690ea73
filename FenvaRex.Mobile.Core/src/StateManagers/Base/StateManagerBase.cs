/*
 * Maps a typed state plus an optional parameter to a value. Derived classes implement the typed
 * GetValue, and the explicit interface members cast an untyped object to TState and forward to it.
 * ThemeRepository is set only by the constructor that takes it.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers.Base
{
    public abstract class StateManagerBase<TValue, TState> : IStateManager<TValue, TState>
    {
        /// <summary>
        /// Null when the parameterless constructor is used.
        /// </summary>
        protected readonly IThemeRepository ThemeRepository;

        protected StateManagerBase()
        {
        }

        protected StateManagerBase(IThemeRepository themeRepository)
        {
            ThemeRepository = themeRepository;
        }

        public abstract TValue GetValue(TState state, object parameter);

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a TState, and unboxing null fails
        /// when TState is a value type.
        /// </summary>
        TValue IStateManager<TValue>.GetValue(object obj, object parameter) => GetValue((TState) obj, parameter);

        /// <summary>
        /// For value-type TValue the result is boxed.
        /// </summary>
        object IStateManager.GetValue(object obj, object parameter) => GetValue((TState) obj, parameter);
    }
}
