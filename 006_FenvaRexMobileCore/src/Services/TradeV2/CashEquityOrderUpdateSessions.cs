using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    /// <summary>
    /// Keeps the open cash-equity order update sessions by id; ending one also ends it in the order-V2 session
    /// service. (UpdateCashEquityOrderSessionManager, held out, is another version that also answers the streamed
    /// changes of each session over a richer order-change model.)
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class CashEquityOrderUpdateSessions : IUpdateCashEquityOrderSessionManager
    {
        private readonly IOrderV2SessionService _orderV2SessionService;
        private readonly Dictionary<Guid, CashEquityOrderUpdateSession> _activeUpdateSessions = new();

        public CashEquityOrderUpdateSessions(IOrderV2SessionService orderV2SessionService)
        {
            _orderV2SessionService = orderV2SessionService;
        }

        public void StartSession(Guid sessionId, long existingOrderId, string marketName, Direction direction, decimal? quantity, decimal? triggerPrice)
        {
            _activeUpdateSessions.Add(sessionId, new CashEquityOrderUpdateSession
            {
                ExistingOrderId = existingOrderId, MarketName = marketName, Direction = direction, Quantity = quantity, TriggerPrice = triggerPrice
            });
        }

        public void EndSession(Guid sessionId)
        {
            _orderV2SessionService.EndSession(sessionId);
            _activeUpdateSessions.Remove(sessionId);
        }

        public void EndAllSessions()
        {
            foreach (var sessionId in _activeUpdateSessions.Keys.ToList())
                EndSession(sessionId);
        }
    }
}
