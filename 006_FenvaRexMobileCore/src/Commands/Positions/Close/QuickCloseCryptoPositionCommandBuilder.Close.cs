using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    /// <summary>
    /// This version's quick close of a crypto position row (QuickCloseCryptoPositionCommandBuilder.cs is another version's):
    /// the position is closed through the V2 close.
    /// </summary>
    public class QuickCloseCryptoPositionCommandBuilder : AsyncGuardedCommandBuilder<IPOBase>, IQuickCloseCryptoPositionCommandBuilder
    {
        private readonly IClosePositionV2Action _closePositionV2Action;

        public QuickCloseCryptoPositionCommandBuilder(IClosePositionV2Action closePositionV2Action)
        {
            _closePositionV2Action = closePositionV2Action;
        }

        protected override Task ExecuteCommandAction(IPOBase parameter, CancellationToken cancellationToken = default) =>
            _closePositionV2Action.ExecuteGuarded(((IPositionPO)parameter).Position, cancellationToken);
    }
}
