/*
 * Adds the public close for multi-direction positions, which publishes a valid answer on the
 * messenger, plus two settings that callers can write but only this class reads.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Commands.Base;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class CloseMultiDirectionPositionsAction
    {
        public RouterResultChange RouterResultChange { private get; set; }

        public bool IsTrailingStop { private get; set; }

        /// <summary>
        /// Closes the positions set on the action; the platform's answer is told to the close observers.
        /// </summary>
        public async Task<Result<MultiDirectionClosePositionResponse>> CloseMultiDirectionPositionAsync(CancellationToken cancellationToken = default)
        {
            // Read before the close, so the message names the market the call began with; null
            // when no parameter or position is set.
            var market = ClosePositionsParameter?.Position?.Market;
            var result = await CloseAsync(cancellationToken);
            // A failure is returned without any message.
            result.Match(response => Messenger.Publish(new MultiDirectionPositionCloseResponseMessage(this, market, response)), _ => { });
            return result;
        }
    }
}
