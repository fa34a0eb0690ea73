using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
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

		public async Task<ListTradeHistoryResponseDTO> GetListTradeHistory(
			int tradingAccountId,
			int maxResults,
			CancellationToken ct)
		{
			return await _tradesAndOrdersEndpoint.GetListTradeHistory(tradingAccountId, maxResults, ct);
		}

		/// <summary>
		/// Note the parameter order here, page size first, which differs from GetListTradeHistory.
		/// </summary>
		public async Task<List<ApiTradeHistoryV2DTO>> GetListTradeHistoryV2(
			int pageSize,
			int clientAccountId,
			CancellationToken ct)
		{
			return await _tradesAndOrdersEndpoint.GetListTradeHistoryV2(pageSize, clientAccountId, ct);
		}

		#endregion

		#endregion
		#endregion
	}
}
