using FenvaRex.Mobile.Core.StateManagers.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers.Base
{
    public abstract class StateManagerBase<TValue, TState> : IStateManager<TValue, TState>
    {
        /// <summary>
        /// Derived managers map a state and an extra parameter to a value.
        /// </summary>
        public abstract TValue GetValue(TState state, object parameter);

        TValue IStateManager<TValue>.GetValue(object obj, object parameter) => GetValue((TState) obj, parameter);

        object IStateManager.GetValue(object obj, object parameter) => GetValue((TState) obj, parameter);
    }
}
