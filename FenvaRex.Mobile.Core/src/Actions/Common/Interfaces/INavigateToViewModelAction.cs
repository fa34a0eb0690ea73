/*
 * Navigation action whose parameter can be filled by a callback just before navigating.
 */
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Actions.Common.Interfaces
{
    /// <summary>
    /// Opens the screen of TNavigatingToViewModel with a parameter.
    /// </summary>
    public interface INavigateToViewModelAction<TNavigatingToViewModel, TParameter> : IGuardedAction<TParameter>
    {
        InvocationOrigin InvocationOrigin { set; }

        /// <summary>
        /// Called on a fresh holder at each NavigateAsync; if it leaves Params unset, the default
        /// value is navigated with.
        /// </summary>
        System.Action<NavigationParamsHolder<TParameter>> PrepareParamsAction { set; }

        System.Threading.Tasks.Task NavigateAsync();
    }
}
