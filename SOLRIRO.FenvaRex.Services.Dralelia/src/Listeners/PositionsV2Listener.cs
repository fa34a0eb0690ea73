/*
 * Ties the generic listener base to PositionV2DTO updates, using a PositionV2Mapper when none is
 * given. It also resolves where the position_id field sits and exposes it as the channel key
 * position.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    public class PositionsV2Listener : ListenerBase<PositionV2DTO>
    {
        public PositionsV2Listener(Action<PositionV2DTO> updatedReceivedAction,
            IMapperBase<PositionV2DTO> positionV2Mapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updatedReceivedAction,
            positionV2Mapper ?? new PositionV2Mapper(), updatesProcessor)
        {
            // The position is looked up once after the base constructor has run. The get-only
            // override returns that value, which may be null, for the rest of the listener's life.
            ChannelKeyPositionInUpdateInfo = GetPosition("position_id");
        }

        protected override int? ChannelKeyPositionInUpdateInfo { get; }
    }
}
