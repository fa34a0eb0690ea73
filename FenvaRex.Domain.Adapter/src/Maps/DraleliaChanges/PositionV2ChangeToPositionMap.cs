/*
 * Registers how a PositionV2Change paired with its market becomes an IPosition. It uses Mapster's
 * static TypeAdapterConfig, not an injected mapper. Create formats the original price for the
 * market once, through the transaction service. It then builds the position through the position
 * factory, with the quantity wrapped by the decimal factory and the direction resolved for the
 * market.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Adapter.Outputs;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using MapsterMapper;
using Mapster;

namespace FenvaRex.Domain.Adapter.Maps.DraleliaChanges
{
    /// <summary>
    /// Takes no IMapper; it relies on the factories and the transaction service only.
    /// </summary>
    public class PositionV2ChangeToPositionMap : IMap
    {
        readonly IPositionFactory _positionFactory;
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        readonly ITransactionService _transactionService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionV2ChangeToPositionMap(IPositionFactory positionFactory,
            IFormattedDecimalFactory formattedDecimalFactory, ITransactionService transactionService)
        {
            _positionFactory = positionFactory;
            _formattedDecimalFactory = formattedDecimalFactory;
            _transactionService = transactionService;
        }

        /// <summary>
        /// A streamed V2 position with its market becomes a position, its prices formatted for that market.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // The generic TypeAdapterConfig.NewConfig writes to Mapster's global settings, so any
            // mapper using those settings picks this mapping up.
            TypeAdapterConfig<OrderWithMarket<PositionV2Change>, IPosition>.NewConfig().MapWith(src => Create(src.Order, src.Market));
        }

        private IPosition Create(PositionV2Change change, IMarket market)
        {
            // The price is formatted once and passed for both price parameters of the factory.
            var price = _transactionService.GetFormattedPrice(change.OriginalPrice, market);
            // The raw direction ID is passed alongside the direction derived from it, and a null
            // open date becomes the type's default value.
            return _positionFactory.CreateFromV2PositionDTO(market, change.PositionId, _formattedDecimalFactory.Create(change.Quantity, null, true), price, price,
                change.BookCost, _transactionService.GetDirection(change.DirectionId, market), change.DirectionId, change.DateOpenedUtc ?? default);
        }
    }
}
