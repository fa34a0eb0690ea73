using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;

namespace FenvaRex.Mobile.Core.Commands.SetUp.Interfaces
{
    /// <summary>
    /// Builds the command of EnableCommandBuilder.
    /// </summary>
    public interface IEnableCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
