using FenvaRex.Mobile.Core.Commands.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Common.Interfaces
{
    /// <summary>
    /// Builds a command that opens the screen of TNavigatingToViewModel.
    /// </summary>
    public interface INavigateToViewModelCommandBuilder<TNavigatingToViewModel> : IAsyncGuardedCommandBuilder
    {
    }

    /// <summary>
    /// Builds a command that opens the screen of TNavigatingToViewModel with the command's parameter.
    /// </summary>
    public interface INavigateToViewModelCommandBuilder<TNavigatingToViewModel, TParameter> : IAsyncGuardedCommandBuilder<TParameter>
    {
    }
}
