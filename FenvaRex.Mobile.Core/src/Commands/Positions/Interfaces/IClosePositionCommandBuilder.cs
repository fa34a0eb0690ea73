using FenvaRex.Mobile.Core.Commands.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions.Interfaces
{
    /// <summary>
    /// Builds the close-position screen's close command.
    /// </summary>
    public interface IClosePositionCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
