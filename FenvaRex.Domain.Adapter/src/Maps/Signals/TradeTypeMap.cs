/*
 * Registers, in Mapster's global configuration, how a signal's trade type becomes a domain trade
 * direction.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using Mapster;
using SOLRIRO.FenvaRex.Endpoints.Signals.Enums;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Signals;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO;

namespace FenvaRex.Domain.Adapter.Maps.Signals
{
    public class TradeTypeMap : IMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // A signal's trade type is the direction to trade it in.
            TypeAdapterConfig<TradeType, Direction>.NewConfig().MapWith(src => src == TradeType.Sell ? Direction.Sell : Direction.Buy);
        }
    }
}
