using SOLRIRO.Mobile.Common.Transactions;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Entities.EntityResponses.TradesHistory;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Messages.Models.Notifications.Active;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Entities.EntityResponses.ActiveStopLimits;
using SelbeDor.Mobile.Shared.Abstractions.Pools.Delegates;
using FenvaRex.Domain.Facades.Repositiories.Interfaces;
using FenvaRex.Domain.PriceOperators.Interfaces;
using SOLRIRO.FenvaRex.Services.TransactionsAndReferences.JsonSchema;
using FenvaRex.Domain.ApiInterfaces.Trades;
using Microsoft.Extensions.Caching.Memory;
using FenvaRex.Domain.Entities.EntityResponses.OrdersHistory;
using FenvaRex.Domain.Entities.EntityResponses.Price;
using FenvaRex.Domain.Entities;
using SOLRIRO.FenvaRex.Endpoints.Messages.Models.Notifications.Trades;
using FenvaRex.Domain.Facades.MessageProcesssing;
using FenvaRex.Domain.Facades.Listner.Handlers;
using FenvaRex.Domain.Facades;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Messages.Models.Notifications.History;
using SOLRIRO.FenvaRex.Endpoints.Messages.Models.AppIntegration.Common;
using FenvaRex.Domain.Facades.Repositiories;

namespace FenvaRex.Domain.Adapter.Pools
{
	/// <summary>
	/// One shared instance of the past-trades pool.
	/// </summary>
	[SingleInstanceIoCRegistration(false)]
	public class TradesHistoryPool : TransactionsPool<ITradeHistory>, ITradesHistoryPool, ITradesHistoryPoolInteractor
	{
		/// <summary>
		/// Write-only switch for whether streamed updates change this pool; it sets the base
		/// ReactOnDraleliaUpdates flag, as in the orders history pool.
		/// </summary>
		public bool ReactOnDraleliaUpdatesV2 { set => ReactOnDraleliaUpdates = value; }
	}
}
