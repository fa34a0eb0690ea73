using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.SetUp.Abstractions;

namespace FenvaRex.Mobile.Core.Commands.SetUp.Interfaces
{
    /// <summary>
    /// Builds the command of EnableTooltipsCommandBuilder.
    /// </summary>
    public interface IEnableTooltipsCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
