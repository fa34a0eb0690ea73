using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class CheckForPositionDetailsRefreshAction
    {
        /// <summary>
        /// The changed order concerns the screen when it is one of the shown positions, or their
        /// stop or limit as shown or as the server has it now; a shown position the server no
        /// longer has concerns it too. Then the screen's positions are read again and true tells
        /// the caller its chart is stale.
        /// </summary>
        protected override async Task<bool> Execute(long orderId, CancellationToken cancellationToken = default)
        {
            foreach (var position in DataContext.PositionsAggregate.Positions)
            {
                if (!IsOfPosition(position, orderId))
                {
                    var stored = await _positionsRepository.GetPosition((int)position.OrderId, cancellationToken);
                    if (stored != null && !IsOfPosition(stored, orderId))
                    {
                        continue;
                    }
                }

                await DataContext.RefreshPositionCommand.ExecuteAsync();
                return true;
            }

            return false;
        }

        private static bool IsOfPosition(IPosition position, long orderId) =>
            position.OrderId == orderId || position.StopOrder?.OrderId == orderId || position.LimitOrder?.OrderId == orderId;
    }
}
