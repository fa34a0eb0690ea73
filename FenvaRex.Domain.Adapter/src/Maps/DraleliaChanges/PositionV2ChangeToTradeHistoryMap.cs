/*
 * Registers on Mapster's global config how a streamed PositionV2Change fills a TradeHistory. Four
 * members with differing names are mapped explicitly, and the rest are left to Mapster's name
 * matching.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models;
using Mapster;

namespace FenvaRex.Domain.Adapter.Maps.DraleliaChanges
{
    /// <summary>
    /// Takes no dependencies, and targets the trade history models.
    /// </summary>
    public class PositionV2ChangeToTradeHistoryMap : IMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // A null quantity becomes 0, so OriginalQuantity is never null from this source.
            TypeAdapterConfig<PositionV2Change, TradeHistory>.NewConfig()
                .Map(dest => dest.OrderId, src => src.PositionId)
                .Map(dest => dest.Direction, src => src.DirectionId)
                .Map(dest => dest.OriginalQuantity, src => src.Quantity ?? 0)
                .Map(dest => dest.Price, src => src.OriginalPrice);
        }
    }
}
