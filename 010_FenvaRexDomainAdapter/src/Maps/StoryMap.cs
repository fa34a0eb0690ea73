using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.News.DTO;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// Takes no constructor dependencies, so it can be created without any services.
    /// </summary>
    public class StoryMap : IMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
