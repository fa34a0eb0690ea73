using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    public partial class ClosePositionAction : GuardedResultAction<IPositionsAggregate, IEnumerable<ITradeOrder>>, IClosePositionAction
    {
        private readonly IPositionRepository _positionRepository;
        private readonly IClosePositionRequestFactory _closePositionRequestFactory;
        private readonly ITradingAccountsService _tradingAccountsService;
        private readonly object _lockToAvoidingDoubleClosingTheSamePosition = new object();
        private bool _marketHasLastValue = false;
        private TaskCompletionSource<IEnumerable<ITradeOrder>> _tcs;
        private IPositionsAggregate _positionsAggregate;

        public ClosePositionAction(IPositionRepository positionRepository,
            IClosePositionRequestFactory closePositionRequestFactory, ITradingAccountsService tradingAccountsService)
        {
            _positionRepository = positionRepository;
            _closePositionRequestFactory = closePositionRequestFactory;
            _tradingAccountsService = tradingAccountsService;
        }

        private async void MarketOnValueChanged(object sender, PriceChange e)
        {
            // Only a price change whose IsPartial is not true counts as the final value; a null
            // IsPartial is treated as final.
            bool hasLastValue = e.IsPartial != true;
            // The check and set of _marketHasLastValue happen under one lock, so when final prices
            // arrive concurrently only the first handler goes on to close the positions.
            lock (_lockToAvoidingDoubleClosingTheSamePosition)
            {
                // Once a final value has been handled, every later change is ignored, so the same
                // positions are never closed twice by this instance.
                if (_marketHasLastValue) return;

                if (hasLastValue != true) return;

                _marketHasLastValue = true;
            }


            // The ids, quantity, opposite direction and account are read from the aggregate once,
            // after the lock, and passed on together.
            var positionsIds = _positionsAggregate.ClosablePositions.Select(p => (long)p.PositionId).ToArray();
            var quantity = _positionsAggregate.ClosableQuantity;
            // Closing takes the direction opposite to the held positions.
            var direction = _positionsAggregate.Direction.GetOpposite();
            var tradingAccountId = _positionsAggregate.TradingAccountId;
            var tradeOrders = new List<ITradeOrder>();

            // Only HttpRestException is passed to the awaiting task; any other exception escapes
            // this async void handler and leaves _tcs unset.
            try
            {
                await ClosePositionTaskAsync(_positionsAggregate, positionsIds, quantity, direction, tradingAccountId, tradeOrders);

                _tcs.SetResult(tradeOrders);
            }
            catch (HttpRestException exception)
            {
                _tcs.SetException(exception);
            }
        }
    }
}
