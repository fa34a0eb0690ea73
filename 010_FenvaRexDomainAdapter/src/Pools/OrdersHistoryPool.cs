using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Entities.EntityResponses.OrdersHistory;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Messages.Models.Notifications.Active;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Entities.EntityResponses.ActiveStopLimits;
using SelbeDor.Mobile.Shared.Abstractions.Pools.Delegates;
using FenvaRex.Domain.Facades.Repositiories.Interfaces;
using FenvaRex.Domain.PriceOperators.Interfaces;
using FenvaRex.Domain.Entities;
using SOLRIRO.FenvaRex.Services.TransactionsAndReferences.JsonSchema;
using FenvaRex.Domain.ApiInterfaces.Trades;
using Microsoft.Extensions.Caching.Memory;
using FenvaRex.Domain.Entities.EntityResponses.Price;
using SOLRIRO.FenvaRex.Endpoints.Messages.Models.Notifications.History;
using SOLRIRO.FenvaRex.Endpoints.Messages.Models.Notifications.Orders;
using FenvaRex.Domain.Facades.MessageProcesssing;
using FenvaRex.Domain.Facades.Repositiories;
using FenvaRex.Domain.Facades.Listner.Handlers;
using FenvaRex.Domain.Facades;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Messages.Models.AppIntegration.Common;

namespace FenvaRex.Domain.Adapter.Pools
{
	/// <summary>
	/// One shared instance of the past-orders pool.
	/// </summary>
	[SingleInstanceIoCRegistration(false)]
	public class OrdersHistoryPool : TransactionsPool<IStopLimitOrderHistory>, IOrdersHistoryPool, IOrdersHistoryPoolInteractor
	{
		/// <summary>
		/// Write-only switch for whether streamed updates change this pool; it sets the base
		/// ReactOnDraleliaUpdates flag.
		/// </summary>
		public bool ReactOnDraleliaUpdatesV2 { set => ReactOnDraleliaUpdates = value; }
	}
}
