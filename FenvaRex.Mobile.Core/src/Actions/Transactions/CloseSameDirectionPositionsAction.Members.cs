using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.Messenger.Messages;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class CloseSameDirectionPositionsAction
    {
        /// <summary>
        /// Closes the positions set on the action; the platform's answer is told to the close observers.
        /// </summary>
        public async Task<Result<SameDirectionClosePositionResponse>> CloseSameDirectionPositionAsync(CancellationToken cancellationToken = default)
        {
            var market = ClosePositionsParameter?.Position?.Market;
            var result = await CloseAsync(cancellationToken);
            result.Match(response => Messenger.Publish(new PositionsCloseResponseMessage(this, market, response)), _ => { });
            return result;
        }
    }
}
