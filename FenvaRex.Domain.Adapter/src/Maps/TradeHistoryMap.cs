/*
 * Registers on the injected mapper's config how both ApiTradeHistoryDTO and ApiTradeHistoryV2DTO
 * become the same TradeHistory model. Members whose names differ are mapped explicitly, and the
 * rest are left to name matching. The first mapping adds a formatted knockout level built by the
 * decimal factory. The V2 mapping reshapes the fill and position fields and resolves the P&L
 * currency code through the currency repository.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using PositionDirection = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.PositionDirection;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// Keeps the decimal factory with the mapper, for the formatted numbers in trade history
    /// mappings.
    /// </summary>
    public class TradeHistoryMap : IMap
    {
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        readonly IMapper _mapper;
        /// <summary>
        /// Used only by the V2 mapping here, to turn a currency ID into its ISO code.
        /// </summary>
        readonly ICurrencyRepository _currencyRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeHistoryMap(IMapper mapper, IFormattedDecimalFactory formattedDecimalFactory, ICurrencyRepository currencyRepository)
        {
            _mapper = mapper;
            _formattedDecimalFactory = formattedDecimalFactory;
            _currencyRepository = currencyRepository;
        }

        /// <summary>
        /// KnockoutLevel keeps the raw value, while KnockoutLevelFormatted wraps the same value
        /// through the decimal factory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // The market is set by the trade history factory after mapping.
            _mapper.Config.NewConfig<ApiTradeHistoryDTO, TradeHistory>()
                .Map(dest => dest.ExecutedDateTimeUtc, src => src.ExecutedDateTimeUTC)
                .Map(dest => dest.LastChangedDateTimeUtc, src => src.LastChangedDateTimeUTC)
                .Map(dest => dest.Commissions, src => src.Commission)
                .Map(dest => dest.KnockoutLevel, src => src.KnockOutLevel)
                .Map(dest => dest.KnockoutLevelFormatted, src => _formattedDecimalFactory.Create(src.KnockOutLevel, null, true));
            // The V2 reply carries a position direction, not a buy or sell direction. Short
            // becomes Sell, and any other value becomes Buy. A null fill quantity becomes 0, and
            // the currency lookup runs once per mapped row.
            _mapper.Config.NewConfig<ApiTradeHistoryV2DTO, TradeHistory>()
                .Map(dest => dest.OrderId, src => src.PositionId)
                .Map(dest => dest.Direction, src => src.PositionDirectionId == PositionDirection.Short ? Direction.Sell : Direction.Buy)
                .Map(dest => dest.OriginalQuantity, src => src.FillQuantity ?? 0)
                .Map(dest => dest.Price, src => src.FillPrice)
                .Map(dest => dest.RealisedPnl, src => src.RealizedPnL)
                .Map(dest => dest.RealisedPnlCurrency, src => _currencyRepository.Find(src.CurrencyId).ISO)
                .Map(dest => dest.ExecutedDateTimeUtc, src => src.TradeDateTimeUtc)
                .Map(dest => dest.Commissions, src => src.Commission);
        }
    }
}
