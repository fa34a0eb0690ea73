using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class CheckForPositionDetailsRefreshAction
    {
        /// <summary>
        /// Reads each shown position again; when one is gone or its quantity, stop or limit moved,
        /// the screen's position is refreshed and true tells the caller its chart is stale.
        /// </summary>
        protected override async Task<bool> Execute(long orderId, CancellationToken cancellationToken = default)
        {
            foreach (var position in DataContext.PositionsAggregate.Positions)
            {
                var stored = await _positionsRepository.GetPosition((int)position.OrderId, cancellationToken);
                if (stored == null || HasChanged(position, stored))
                {
                    await DataContext.RefreshPositionCommand.ExecuteAsync();
                    return true;
                }
            }

            return false;
        }

        private static bool HasChanged(IPosition shown, IPosition stored) =>
            shown.Quantity.Value != stored.Quantity.Value
            || shown.StopOrder?.OrderId != stored.StopOrder?.OrderId
            || shown.StopOrder?.GetPrice() != stored.StopOrder?.GetPrice()
            || shown.LimitOrder?.OrderId != stored.LimitOrder?.OrderId
            || shown.LimitOrder?.GetPrice() != stored.LimitOrder?.GetPrice();
    }
}
