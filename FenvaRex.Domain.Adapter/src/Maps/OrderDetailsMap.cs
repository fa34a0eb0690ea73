/*
 * Registers five conversions on the injected mapper's configuration. An order response becomes
 * order details through one of two factories. A bid/offer price pair becomes a resolve-if-done leg
 * with a side, and a leg plus a precision becomes a scaled decimal. An if-done response becomes
 * either an order response or a leg. None of these exist until Register runs.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class OrderDetailsMap : IMap
    {
        private readonly IOrderDetailsFactory _orderDetailsFactory;
        private readonly IDMAOrderDetailsFactory _dmaOrderDetailsFactory;
        private readonly ISystemValuesRepository _systemValuesRepository;

        private readonly IMapper _mapper;

        public OrderDetailsMap(
            IOrderDetailsFactory orderDetailsFactory,
            IDMAOrderDetailsFactory dmaOrderDetailsFactory,
            ISystemValuesRepository systemValuesRepository,
            IMapper mapper)
        {
            _orderDetailsFactory = orderDetailsFactory;
            _dmaOrderDetailsFactory = dmaOrderDetailsFactory;
            _systemValuesRepository = systemValuesRepository;

            _mapper = mapper;
        }

        public void Register()
        {
            // Non-DMA responses go to the order details factory and DMA responses to the DMA
            // factory, each receiving the whole DTO.
            _mapper.Config.NewConfig<ApiOrderResponseDTO, OrderDetailsDataType>()
                   .MapWith(dto => (!dto.IsDMA)
                                      ? _orderDetailsFactory.Create(dto)
                                      : _dmaOrderDetailsFactory.Create(dto));

            // The leg keeps the bid price and is BUY when the bid's current price is at or below
            // the offer's: bid 1.10 against offer 1.12, or equal prices, gives BUY, while bid 1.15
            // against 1.12 gives SELL.
            _mapper.Config.NewConfig<(Price bidPrice, Price offerPrice), ResolveIfDoneLeg>()
                .MapWith(source => new ResolveIfDoneLeg
                {
                    Price = source.bidPrice,
                    PriceBuySell = source.bidPrice.CurrentPrice <= source.offerPrice.CurrentPrice
                        ? OrderBuySell.BUY
                        : OrderBuySell.SELL
                });

            // The leg's probable price, requested as a buy when the side is BUY, is multiplied by
            // ten to the precision in double arithmetic and then cast to decimal: precision 2 and
            // probable price 1.2345 give 123.45.
            _mapper.Config.NewConfig<(ResolveIfDoneLeg ResolveIfDoneLegs, double precision), decimal>()
                .MapWith(source => (decimal)(Math.Pow(10, source.precision)
                    * source.ResolveIfDoneLegs.Price.GetProbablePrice(source.ResolveIfDoneLegs.PriceBuySell == OrderBuySell.BUY)));

            _mapper.Config.NewConfig<ApiIfDoneResponseDTO, ApiOrderResponseDTO>()
                .Map(dest => dest.AssetName, src => src.AssetName)
                .Map(dest => dest.BuySell, src => src.BuySell)
                .Map(dest => dest.AuditId, src => src.AuditId)
                .Map(dest => dest.OcoOrderId, src => src.OcoOrderId)
                .Map(dest => dest.Price, src => src.Price)
                .Map(dest => dest.Quantity, src => src.Quantity)
                .Map(dest => dest.ExpiryDate, src => src.ExpiryDate)
                .Map(dest => dest.Level, src => src.Level)
                .Map(dest => dest.OrderId, src => src.OrderId);
            // All four fields of the new Price take the single flat price. Expiry comes from
            // ExpiryDateTimeUTC, not the ExpiryDate used by the order response mapping above.
            _mapper.Config.NewConfig<ApiIfDoneResponseDTO, ResolveIfDoneLeg>()
                .MapWith(src =>
                    new ResolveIfDoneLeg
                    {
                        Price = new Price
                        {
                            CurrentPrice = src.Price,
                            Higher = src.Price,
                            Lower = src.Price,
                            Open = src.Price
                        },
                        AuditId = src.AuditId,
                        Quantity = src.Quantity,
                        ExpiryDate = src.ExpiryDateTimeUTC,
                        OrderId = src.OrderId,
                        AssetName = src.AssetName,
                        PriceBuySell = src.BuySell
                    });
        }
    }
}
