using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Common.Interfaces
{
    /// <summary>
    /// Goes back to the root screen, then opens the screen of TNavigatingToViewModel with a
    /// parameter.
    /// </summary>
    public interface IPopToRootAndNavigateToViewModelAction<TNavigatingToViewModel, TParameter> : IGuardedAction<TParameter>
    {
    }
}
