using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps.Onboarding
{
    /// <summary>
    /// Takes no dependencies.
    /// </summary>
    public class CountryMap : IMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
