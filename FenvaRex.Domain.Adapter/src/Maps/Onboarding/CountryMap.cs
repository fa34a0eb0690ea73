/*
 * Registers on Mapster's global config how a CountryDTO becomes an ICountry. MapWith builds a
 * Country, passing the DTO's code, description and ID to its constructor in that order.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO;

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
            TypeAdapterConfig<CountryDTO, ICountry>.NewConfig().MapWith(src => new Country(src.Code, src.Description, src.Id));
        }
    }
}
