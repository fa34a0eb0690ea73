/*
 * Starts GUID-keyed sessions for updating an existing cash equity order, with its market,
 * direction, and optional quantity and trigger price. It ends one session or all of them.
 */
using System;

using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Interfaces
{
    public interface IUpdateCashEquityOrderSessionManager
    {
        void StartSession(
            Guid sessionId,
            long existingOrderId,
            string marketName,
            Direction direction,
            decimal? quantity,
            decimal? triggerPrice);

        void EndSession(Guid sessionId);

        void EndAllSessions();
    }
}
