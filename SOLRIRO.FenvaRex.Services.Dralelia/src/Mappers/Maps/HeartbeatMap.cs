/*
 * Maps a heartbeat's single "Time" field onto HeartbeatDTO.Time, converting the raw value through
 * the double conversion helper; no other field name has an entry in this table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
    /// <summary>
    /// Dralelia subscription service heartbeat data transfer object mapping
    /// </summary>
    public class HeartbeatMap : MapBase<HeartbeatDTO>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HeartbeatMap()
        {
            // The Dictionary uses the default comparer, so lookups are case-sensitive and a field
            // named "time" would not match this entry.
            Map = new Dictionary<string, Action<HeartbeatDTO, object>>
            {
                {
                    "Time",
                    (p, v) => p.Time = ConvertFieldToNDouble(v)
                }
            };
        }

        /// <summary>
        /// Update Mappings
        /// </summary>
        public override Dictionary<string, Action<HeartbeatDTO, object>> Map { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
