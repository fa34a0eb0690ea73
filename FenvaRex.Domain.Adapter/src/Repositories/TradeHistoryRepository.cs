/*
 * Reads trade history from the trades-and-orders endpoint in two forms. One form is keyed by
 * trading account id. The other (V2) is keyed by client account id, with the result limit sent as
 * the page size of a request DTO.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Repositories
{
	/// <summary>
	/// Pass-through to the endpoint with no caching or mapping, so its results and exceptions reach
	/// callers unchanged.
	/// </summary>
	[SingleInstanceIoCRegistration]
    [UsedImplicitly]
	public class TradeHistoryRepository : ITradeHistoryRepository
	{
		#region Properties
		private readonly ITradesAndOrdersEndpoint _tradesAndOrdersEndpoint;
		#endregion

		#region Methods

		#region Public

		#region EndpointTraderRepository
		public TradeHistoryRepository(ITradesAndOrdersEndpoint tradesAndOrdersEndpoint)
		{
			_tradesAndOrdersEndpoint = tradesAndOrdersEndpoint;
		}

		/// <summary>
		/// maxResults defaults to 50 and is passed to the endpoint unchanged along with the trading
		/// account id.
		/// </summary>
		public async Task<ListTradeHistoryResponseDTO> GetTradeHistoryFromApi(
			int tradingAccountId,
			int maxResults = 50,
			CancellationToken ct = default)
		{
			return await _tradesAndOrdersEndpoint.ListTradeHistory(tradingAccountId, maxResults, ct);
		}

		/// <summary>
		/// Takes a client account id, not a trading account id as the first method does.
		/// </summary>
		public async Task<List<ApiTradeHistoryV2DTO>> GetTradeHistoryV2FromApi(
			int clientAccountId,
			int maxResults = 50,
			CancellationToken ct = default)
		{
			// maxResults becomes PageSize; for example a call with 20 sends ClientAccountId plus
			// PageSize 20.
			return await _tradesAndOrdersEndpoint.GetTradeHistoryV2(
				new GetTradeHistoryV2RequestDTO { ClientAccountId = clientAccountId, PageSize = maxResults }, ct);
		}

		#endregion

		#endregion
		#endregion
	}
}
