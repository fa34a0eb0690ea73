using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;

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
        }
    }
}
