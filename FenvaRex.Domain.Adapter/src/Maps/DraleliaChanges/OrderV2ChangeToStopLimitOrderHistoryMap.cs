/*
 * Registers how a streamed OrderV2Change becomes a stop/limit order history entry. It passes the
 * change's fields to the injected stop/limit order factory, along with the formatted-decimal
 * factory that the created entry receives.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps.DraleliaChanges
{
    public class OrderV2ChangeToStopLimitOrderHistoryMap : IMap
    {
        /// <summary>
        /// Builds each history entry; a call to Register must come before any mapping of
        /// OrderV2Change.
        /// </summary>
        readonly IStopLimitOrderFactory _stopLimitOrderFactory;
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderV2ChangeToStopLimitOrderHistoryMap(IStopLimitOrderFactory stopLimitOrderFactory,
            IFormattedDecimalFactory formattedDecimalFactory, IMapper mapper)
        {
            _stopLimitOrderFactory = stopLimitOrderFactory;
            _formattedDecimalFactory = formattedDecimalFactory;
            _mapper = mapper;
        }

        /// <summary>
        /// Adds the configuration to the injected mapper's Config, so mapping an OrderV2Change to
        /// IStopLimitOrderHistory afterwards runs the factory call below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // A streamed order change carries no market, only its name; its expiry type numbers are
            // the applicability's.
            _mapper.Config.NewConfig<OrderV2Change, IStopLimitOrderHistory>()
                .MapWith(src => _stopLimitOrderFactory.Create(null, src.MarketName, src.OrderId.ToString(), src.OrderTypeId, src.LastChangedDateTimeUtc,
                    src.OrderDirectionId, src.OriginalQuantity, src.TriggerPrice, src.StatusId, (OrderApplicability)(src.OrderExpiryId ?? OrderExpiryType.Unknown),
                    null, default, _formattedDecimalFactory, src.Quantity, src.FillLevel));
        }
    }
}
