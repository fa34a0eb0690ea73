/*
 * Ties the generic listener base to TradeV2DTO updates. A TradeV2Mapper is created when no mapper
 * is passed, and the callback and processor are forwarded unchanged.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    public class TradesV2Listener : ListenerBase<TradeV2DTO>
    {
        /// <summary>
        /// A null mapper falls back to a new TradeV2Mapper. This listener sets no channel key
        /// position override.
        /// </summary>
        public TradesV2Listener(Action<TradeV2DTO> updatedReceivedAction,
            IMapperBase<TradeV2DTO> tradeV2Mapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updatedReceivedAction,
            tradeV2Mapper ?? new TradeV2Mapper(), updatesProcessor)
        {
        }
    }
}
