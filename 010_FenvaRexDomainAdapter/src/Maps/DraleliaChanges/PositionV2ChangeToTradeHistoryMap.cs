using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;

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
        }
    }
}
