/*
 * Registers how trade requests and stop/limit order requests become API order DTOs. Fill sets the
 * trade DTO field by field, and both maps build their one if-done entry with IfDone, which creates
 * each stop or limit part with Create. The trading account id comes from the market's settings
 * type through the trading-accounts service.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Base;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class TradeRequestMap : TransactionRequestMapBase
    {
        /// <summary>
        /// Injected and stored, but none of the maps shown here read it.
        /// </summary>
        readonly IDMAOrdersIDService _dmaOrdersIdService;
        readonly ITradingAccountsService _tradingAccountsService;

        /// <summary>
        /// Get-only, so it is set once in the constructor; derived maps reach it through Fill's
        /// price adjustment.
        /// </summary>
        protected IPriceWithQuoteCalculator PriceWithQuoteCalculator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeRequestMap(IMapper mapper, IUserRepository userRepository,
            IDMAOrdersIDService dmaOrdersIdService, IPriceWithQuoteCalculator priceWithQuoteCalculator, ITradingAccountsService tradingAccountsService)
            : base(mapper, userRepository)
        {
            _dmaOrdersIdService = dmaOrdersIdService;
            PriceWithQuoteCalculator = priceWithQuoteCalculator;
            _tradingAccountsService = tradingAccountsService;
        }

        /// <summary>
        /// A trade goes out for the trading account of its market's kind in the selected client account (as its close and its
        /// orders' cancel are) at the market's prices adjusted by its quote, its stop (or, with none, its knockout: a stop at the
        /// knockout level) and limit as the one if-done entry (none when it has neither). A stop/limit order goes out for that account too,
        /// with its position method and its stop and limit as its if-done entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Register()
        {
            Mapper.Config.NewConfig<ITradeRequest, NewTradeOrderRequestDTO>()
                .MapWith(src => Fill(src, new NewTradeOrderRequestDTO()));
            // Mapster's AfterMapping runs after the member maps, so IfDone receives the
            // TradingAccountId that the first Map has already set.
            Mapper.Config.NewConfig<IOrderRequest, NewStopLimitOrderRequestDTO>()
                .Map(dest => dest.TradingAccountId, src => _tradingAccountsService.GetTradingAccountIdFor(src.Market.MarketSettingsType))
                .Map(dest => dest.PositionMethodId, src => (int)src.PositionMethod)
                .AfterMapping((src, dest) => dest.IfDone = IfDone(src, dest.TradingAccountId));
        }

        /// <summary>
        /// Generic so that maps for DTOs derived from NewTradeOrderRequestDTO can reuse it on their
        /// own instance; it returns the same dest it was given.
        /// </summary>
        protected T Fill<T>(ITradeRequest src, T dest) where T : NewTradeOrderRequestDTO
        {
            // Looked up once and used both for the DTO and for every if-done part, so all of them
            // name the same account.
            var tradingAccountId = _tradingAccountsService.GetTradingAccountIdFor(src.Market.MarketSettingsType);
            dest.MarketId = src.Market.Id;
            // The enum name is lowercased, for example Direction.Buy becomes "buy".
            dest.Direction = src.Direction.ToString().ToLowerInvariant();
            dest.Quantity = src.Quantity;
            dest.AutoRollover = src.AutoRollover;
            dest.QuoteId = src.Quote?.QuoteId;
            dest.PositionMethodId = (int)src.PositionMethod;
            // Bid comes from the sell price and offer from the buy price. With no market price, 0
            // goes to the calculator together with the quote.
            dest.BidPrice = PriceWithQuoteCalculator.GetQuoteAdjustedBidPrice(src.Market.MarketPrice?.SellPrice ?? 0, src.Quote);
            dest.OfferPrice = PriceWithQuoteCalculator.GetQuoteAdjustedOfferPrice(src.Market.MarketPrice?.BuyPrice ?? 0, src.Quote);
            dest.TradingAccountId = tradingAccountId;
            dest.IfDone = IfDone(src, tradingAccountId);
            dest.Source = src.Source;
            dest.OrderReference = src.OrderReference;
            dest.PriceTolerance = src.PriceTolerance;
            return dest;
        }

        /// <summary>
        /// A stop request wins over a knockout request. With no stop, knockout or limit the result
        /// is null. Otherwise it is a list of one entry whose missing side is null, for example
        /// only a limit gives Stop null and Limit set.
        /// </summary>
        private static List<ApiIfDoneDTO> IfDone(ITransactionRequest src, int tradingAccountId)
        {
            var stopRequest = src.StopRequest ?? src.KnockoutRequest;
            return stopRequest == null && src.LimitRequest == null ? null : new List<ApiIfDoneDTO>
            {
                new ApiIfDoneDTO { Stop = Create(stopRequest, src, tradingAccountId), Limit = Create(src.LimitRequest, src, tradingAccountId) }
            };
        }

        /// <summary>
        /// Returns null for a null request. A missing OrderId becomes 0, and any direction other
        /// than Sell becomes Buy.
        /// </summary>
        private static ApiStopLimitOrderDTO Create(IStopLimitRequestBase request, ITransactionRequest trade, int tradingAccountId)
        {
            return request == null ? null : new ApiStopLimitOrderDTO
            {
                OrderId = request.OrderId ?? 0,
                MarketId = trade.Market.Id,
                TradingAccountId = tradingAccountId,
                Direction = request.Direction == Direction.Sell ? SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums.Direction.Sell : SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums.Direction.Buy,
                Quantity = request.Quantity,
                TriggerPrice = request.TriggerPrice,
                Guaranteed = request.Guaranteed,
                ExpiryDateTimeUTC = request.ExpiryDateTimeUtc,
                Applicability = request.Applicability switch
                {
                    OrderApplicability.GoodTillDate => "GTD",
                    OrderApplicability.GoodTillCancelled => "GTC",
                    OrderApplicability.GoodForDay => "GFD",
                    _ => null
                },
                TrailingDistance = (request as IStopRequest)?.TrailingDistance,
                TriggerLevelCalculationTypeId = (int?)request.TriggerLevelCalculationType,
                TriggerLevelCalculationValue = request.TriggerLevelCalculationValue,
                KnockOutLevel = request.KnockOutLevel,
            };
        }
    }
}
