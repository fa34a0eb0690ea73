/*
 * Registers, on the injected mapper's config, how an OrderV2Change paired with its market becomes
 * an IOrder. Register binds the pair type to the private Create, which unpacks the pair and builds
 * the order through the order factory. The transaction service gives the market-formatted trigger
 * price and the market's direction, and the decimal factory wraps the quantity. The conversion
 * uses this path only once Register has run.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Adapter.Outputs;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps.DraleliaChanges
{
    /// <summary>
    /// Maps streamed OrderV2 changes. It needs the order factory, the transaction service, the
    /// decimal factory and the mapper.
    /// </summary>
    public class OrderV2ChangeToOrderMap : IMap
    {
        readonly IOrderFactory _orderFactory;
        readonly ITransactionService _transactionService;
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderV2ChangeToOrderMap(IMapper mapper, IOrderFactory orderFactory,
            ITransactionService transactionService, IFormattedDecimalFactory formattedDecimalFactory)
        {
            _mapper = mapper;
            _orderFactory = orderFactory;
            _transactionService = transactionService;
            _formattedDecimalFactory = formattedDecimalFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // MapWith replaces Mapster's member-by-member mapping, so every IOrder built from this
            // pair comes from Create.
            _mapper.Config.NewConfig<OrderWithMarket<OrderV2Change>, IOrder>().MapWith(src => Create(src.Order, src.Market));
        }

        /// <summary>
        /// Fields go to the factory by position, and the nulls and false flags fill parameters this
        /// change supplies no field for. A null expiry ID becomes OrderExpiryType.Unknown before
        /// the cast to OrderApplicability.
        /// </summary>
        private IOrder Create(OrderV2Change change, IMarket market)
        {
            // The expiry type numbers are the applicability's.
            return _orderFactory.Create(market, change.StatusId, change.OrderTypeId, change.OrderId, _formattedDecimalFactory.Create(change.Quantity, null, true),
                _transactionService.GetFormattedPrice(change.TriggerPrice, market), null, _transactionService.GetDirection(change.OrderDirectionId, market), false, false,
                change.LastChangedDateTimeUtc, null, (OrderApplicability)(change.OrderExpiryId ?? OrderExpiryType.Unknown), change.ExpiryDateTimeUtc, null,
                null, null, null, null, change.TransactionId);
        }
    }
}
