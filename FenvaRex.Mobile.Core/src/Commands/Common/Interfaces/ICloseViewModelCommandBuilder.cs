using FenvaRex.Mobile.Core.Commands.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Common.Interfaces
{
    /// <summary>
    /// Builds a command that closes the screen of the view model it is attached to.
    /// </summary>
    public interface ICloseViewModelCommandBuilder<in TViewModel> : IAsyncGuardedDataContextCommandBuilder<TViewModel>
    {
    }

    /// <summary>
    /// Builds a command that closes the screen and hands its result back.
    /// </summary>
    public interface ICloseViewModelCommandBuilder<in TViewModel, TResult> : ICloseViewModelCommandBuilder<TViewModel>
    {
    }

    public interface ICloseViewModelCommandBuilder<in TViewModel, TParameter, TResult> : ICloseViewModelCommandBuilder<TViewModel>
    {
    }
}
