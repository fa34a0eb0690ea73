using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Signals;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO;

namespace FenvaRex.Domain.Adapter.Maps.Signals
{
    /// <summary>
    /// Takes no dependencies.
    /// </summary>
    public class TradeTypeMap : IMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
