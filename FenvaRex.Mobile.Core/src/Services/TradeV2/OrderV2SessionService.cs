/*
 * Keeps the active session type for each session id in a thread-safe map. Starting a session
 * records its type, the lookup returns that type or null when no entry exists, and ending removes
 * the entry, doing nothing when it is absent. Each method maps the id through Key first.
 */
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using System;
using System.Collections.Concurrent;
using FenvaRex.Domain.Utilities;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    [SingleInstanceIoCRegistration(false)]
    public partial class OrderV2SessionService : IOrderV2SessionService
    {
        private readonly ConcurrentDictionary<Guid?, OrderV2SessionType> _activeSessions;

        public OrderV2SessionService()
        {
            _activeSessions = new ConcurrentDictionary<Guid?, OrderV2SessionType>();
        }

        public void StartSession(Guid? sessionId, OrderV2SessionType sessionType)
        {
           // Assignment overwrites, so starting the same id again replaces its type instead of
           // failing.
           _activeSessions[Key(sessionId)] = sessionType;
        }

        public OrderV2SessionType? GetActiveSessionType(Guid? sessionId) =>
            _activeSessions.TryGetValue(Key(sessionId), out var sessionType) ? sessionType : null;

        public void EndSession(Guid? sessionId)
        {
            _activeSessions.TryRemove(Key(sessionId), out var _);
        }

        /// <summary>
        /// The dictionary takes no null key: the sessions started without an id share Guid.Empty.
        /// </summary>
        private static Guid? Key(Guid? sessionId) => sessionId ?? Guid.Empty;
    }
}
