using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.Menu.Interfaces
{
    /// <summary>
    /// Builds the command of OnSmartSignalsClickedCommandBuilder.
    /// </summary>
    public interface IOnSmartSignalsClickedCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
