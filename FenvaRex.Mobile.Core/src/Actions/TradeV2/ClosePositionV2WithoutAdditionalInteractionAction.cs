/*
 * Places a closing V2 trade built from a position through the trade repository and returns the
 * platform's response; the request factory and the repository come in through the constructor.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    /// <summary>
    /// Closes a V2 position with a trade of its whole quantity in the opposite direction, asking
    /// the user nothing.
    /// </summary>
    public class ClosePositionV2WithoutAdditionalInteractionAction : GuardedResultAction<IPosition, IPlaceOrderResponse>, IClosePositionV2WithoutAdditionalInteractionAction
    {
        private readonly ITradeRepository _tradeRepository;
        private readonly ITradeRequestV2Factory _tradeRequestV2Factory;

        public ClosePositionV2WithoutAdditionalInteractionAction(ITradeRepository tradeRepository, ITradeRequestV2Factory tradeRequestV2Factory)
        {
            _tradeRepository = tradeRepository;
            _tradeRequestV2Factory = tradeRequestV2Factory;
        }

        /// <summary>
        /// Opposite direction, whole quantity, same market: a Buy position of 5 becomes a Sell of
        /// 5. A new Guid is made on every call, so no two calls share one. A position without a
        /// quantity makes Value throw before anything is sent.
        /// </summary>
        protected override Task<IPlaceOrderResponse> Execute(IPosition parameter, CancellationToken cancellationToken = default) =>
            _tradeRepository.PlaceTradeV2(_tradeRequestV2Factory.Create(parameter.Direction.ToOppositeDirection(),
                parameter.Quantity.Value, parameter.Market, Guid.NewGuid()), cancellationToken);
    }
}
