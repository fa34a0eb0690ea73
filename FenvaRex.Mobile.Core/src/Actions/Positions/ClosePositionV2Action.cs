/*
 * Closes a single position by passing it, with the caller's cancellation token, to an injected
 * inner close action and turning the outcome into a boolean.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using System.Threading;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    public class ClosePositionV2Action : GuardedResultAction<IPosition, bool>, IClosePositionV2Action
    {
        /// <summary>
        /// The inner action does the actual closing; this class only wraps its guarded call.
        /// </summary>
        private readonly IClosePositionV2WithoutAdditionalInteractionAction _closePositionV2WithoutAdditionalInteraction;

        public ClosePositionV2Action(IClosePositionV2WithoutAdditionalInteractionAction closePositionV2WithoutAdditionalInteraction)
        {
            _closePositionV2WithoutAdditionalInteraction = closePositionV2WithoutAdditionalInteraction;
        }

        /// <summary>
        /// The response of the inner action is not inspected; true is returned whenever it
        /// completes without throwing.
        /// </summary>
        protected override async Task<bool> Execute(IPosition cryptoPosition, CancellationToken cancellationToken = default)
        {
            // An exception thrown by the inner call leaves Execute before the return below, so
            // this method itself never yields false.
            var closePositionResponse = await _closePositionV2WithoutAdditionalInteraction
                .ExecuteGuarded(cryptoPosition, cancellationToken);

            return true;
        }
    }
}
