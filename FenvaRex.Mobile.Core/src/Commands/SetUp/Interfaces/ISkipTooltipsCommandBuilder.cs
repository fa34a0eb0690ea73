using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.SetUp.Abstractions;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.SetUp.Interfaces
{
    /// <summary>
    /// Builds the command of SkipTooltipsCommandBuilder.
    /// </summary>
    public interface ISkipTooltipsCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
