using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    /// <summary>
    /// This version's quick close of a crypto position row (QuickCloseCryptoPositionCommandBuilder.cs is another version's):
    /// a crypto close is finished by the user on the trade ticket, which is held out (INavigateToTradeTicketAction and its
    /// params are in no built file), so until the ticket builds the command opens nothing and closes nothing.
    /// </summary>
    public class QuickCloseCryptoPositionCommandBuilder : AsyncGuardedCommandBuilder<IPOBase>, IQuickCloseCryptoPositionCommandBuilder
    {
        protected override Task ExecuteCommandAction(IPOBase parameter, CancellationToken cancellationToken = default) =>
            Task.CompletedTask;
    }
}
