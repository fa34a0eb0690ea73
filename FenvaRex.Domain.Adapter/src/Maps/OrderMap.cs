/*
 * Fills gaps in order responses when they are copied onto their own type, using the transaction
 * recorded for the order. DMA limit and stop order responses become order aggregate lists built by
 * the order factory.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories;
using Mapster;
using MapsterMapper;
using Newtonsoft.Json;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public class OrderMap : IMap
	{
		private readonly IOrderFactory _orderFactory;
		private readonly IDMAOrderFactory _dmaOrderFactory;
		private readonly IFormattedDecimalFactory _formattedDecimalFactory;
		private readonly ITransactionService _transactionService;
		private readonly IMapper _mapper;

		public OrderMap(
			IOrderFactory orderFactory,
			IDMAOrderFactory dmaOrderFactory,
			IFormattedDecimalFactory formattedDecimalFactory,
			ITransactionService transactionService,
			IMapper mapper)
		{
			_orderFactory = orderFactory;
			_dmaOrderFactory = dmaOrderFactory;
			_formattedDecimalFactory = formattedDecimalFactory;
			_transactionService = transactionService;
			_mapper = mapper;
		}

		public void Register()
		{
			// AfterMapping runs once Mapster's default copy is done, so these steps edit the
			// finished copy.
			TypeAdapterConfig<ApiOrderResponseDTO, ApiOrderResponseDTO>.NewConfig()
				.AfterMapping(
					(source, current) =>
					{
						// An order whose legs already carry a dealing direction is treated as
						// complete and left as copied.
						if (current.Legs.Any(x => x.Dealing != null))
						{
							return;
						}

						// Without a recorded transaction for the SourceId there is no price to
						// add, so the copy stays as it is.
						var transaction = _transactionService.GetTransaction(current.SourceId);
						if (transaction == null)
						{
							return;
						}

						// The new leg takes the transaction's price, and its dealing is the
						// lowercase name of the order's direction read as a TradeDirection.
						var leg = new ApiOrderResponseLeg
						{
							Price = transaction.Price.Value,
							Dealing = current.Direction.ToEnum<TradeDirection>().ToString().ToLower()
						};

						// The leg is added only if no leg already has the transaction price, so
						// mapping the same order again does not duplicate it.
						if (current.Legs.Find(x => x.Price == transaction.Price) == null)
						{
							current.Legs.Add(leg);
						}

						// An existing order price wins. Only a missing one is filled with the
						// transaction price, formatted by the decimal factory.
						if (current.OrderPrice == null)
						{
							current.OrderPrice = _formattedDecimalFactory
								.CreateFormattedDecimal(transaction.Price).ToString();
						}

						// Hs and Symbol keep any value they have. A missing Hs comes from the
						// spread, and a missing Symbol is the factory's symbol for the market,
						// lowercased.
						current.Hs = current.Hs ?? current.Spread.NoGraphQuantityOrDefault();
						current.Symbol = current.Symbol ?? _orderFactory.GetSymbol(current.MarketId).ToLower();
					});

			// Each DMA limit or stop response is handed to the factory with a new empty list,
			// which the factory fills.
			TypeAdapterConfig<DMALimitOrderResponse, List<OrderAggregate>>.NewConfig()
				.MapWith(
					x => _orderFactory.Create(new List<OrderAggregate>(), x));

			TypeAdapterConfig<DMAStopOrderResponse, List<OrderAggregate>>.NewConfig()
				.MapWith(
					x => _orderFactory.Create(new List<OrderAggregate>(), x));
		}
	}
}
