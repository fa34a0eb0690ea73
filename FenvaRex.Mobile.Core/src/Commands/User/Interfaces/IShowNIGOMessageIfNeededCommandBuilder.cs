using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.User.Interfaces
{
    /// <summary>
    /// Builds the command of ShowNIGOMessageIfNeededCommandBuilder.
    /// </summary>
    public interface IShowNIGOMessageIfNeededCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
