using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Onboarding;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Onboarding;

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
