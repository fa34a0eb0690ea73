using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Adapter.Outputs;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	/// <summary>
	/// An open position of the trades and orders endpoint becomes a position of the market handed
	/// in as the map's IMarket parameter, with its prices formatted for that market.
	/// </summary>
	public class PositionMap : IMap
	{
		private readonly IFormattedDecimalFactory _formattedDecimalFactory;
		private readonly IPositionFactory _positionFactory;
		private readonly ITransactionService _transactionService;
		private readonly IMapper _mapper;

		public PositionMap(
			IPositionFactory positionFactory,
			IFormattedDecimalFactory formattedDecimalFactory,
			ITransactionService transactionService,
			IMapper mapper
		)
		{
			_formattedDecimalFactory = formattedDecimalFactory;
			_positionFactory = positionFactory;
			_transactionService = transactionService;
			_mapper = mapper;
		}

		public void Register()
		{
			_mapper.Config.NewConfig<ApiOpenPositionDTO, IPosition>()
				.MapWith(src => Create(src, (IMarket)MapContext.Current.Parameters[nameof(IMarket)]));
			// The trade order that opened a position, read by its id, becomes that position the same way.
			_mapper.Config.NewConfig<ApiTradeOrderDTO, IPosition>()
				.MapWith(src => Create(new ApiOpenPositionDTO { OrderId = src.OrderId, MarketId = src.MarketId, Direction = src.Direction, Quantity = src.Quantity, Price = src.Price ?? 0,
					CreatedDateTimeUTC = src.CreatedDateTimeUTC, AutoRollover = src.AutoRollover, PositionMethodId = src.PositionMethodId,
					StopOrder = IfDone(src, true), LimitOrder = IfDone(src, false) }, (IMarket)MapContext.Current.Parameters[nameof(IMarket)]));
		}

		private IPosition Create(ApiOpenPositionDTO src, IMarket market)
		{
			var direction = src.Direction == SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums.Direction.Sell ? Direction.Sell : Direction.Buy;
			var price = _transactionService.GetFormattedPrice(src.Price, market);
			var position = _positionFactory.Create(market, OrderV2Type.Market, src.OrderId, _formattedDecimalFactory.Create(src.Quantity, null, true), price, price,
				_transactionService.GetDirection(direction, market), direction, src.CreatedDateTimeUTC, Order(src.StopOrder, market), Order(src.LimitOrder, market),
				src.AutoRollover, (FenvaRex.Domain.Enums.PositionMethod)src.PositionMethodId);
			// A position the server holds open can be closed.
			position.IsCloseable = true;
			return position;
		}

		/// <summary>The working stop (or limit) order the trade (or a working order) carries, if any.</summary>
		internal static ApiStopLimitOrderDTO IfDone(ApiOrderDTO trade, bool stop) =>
			trade.IfDone?.Select(ifDone => stop ? ifDone.Stop : ifDone.Limit).FirstOrDefault(order => order != null);

		/// <summary>The position's stop or limit order becomes a working order of its market, as the active orders map makes one.</summary>
		private IOrder Order(ApiStopLimitOrderDTO order, IMarket market) => order == null ? null
			: _mapper.Map<IOrder>(new OrderWithMarket<ApiActiveOrderDTO>(new ApiActiveOrderDTO { StopLimitOrder = order }, market));
	}
}
