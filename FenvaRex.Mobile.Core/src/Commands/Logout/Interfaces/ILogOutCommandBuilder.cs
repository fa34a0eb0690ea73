using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Commands.Logout.Interfaces
{
    /// <summary>
    /// Builds the command of LogOutCommandBuilder.
    /// </summary>
    public interface ILogOutCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
