/*
 * Registers on Mapster's global config how an ApiTradingDayTimesDTO becomes TradingDayTimes. The
 * start and end times are converted through their UtcDateTime, and an absent time stays null.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// Takes no dependencies.
    /// </summary>
    public class TradingDayTimesMap : IMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // Each null check comes before UtcDateTime is read, so a missing start or end time
            // maps to null instead of being dereferenced.
            TypeAdapterConfig<ApiTradingDayTimesDTO, ITradingDayTimes>.NewConfig()
                .MapWith(src => new TradingDayTimes(src.DayOfWeek, src.StartTimeUtc == null ? null : src.StartTimeUtc.UtcDateTime, src.EndTimeUtc == null ? null : src.EndTimeUtc.UtcDateTime));
        }
    }
}
