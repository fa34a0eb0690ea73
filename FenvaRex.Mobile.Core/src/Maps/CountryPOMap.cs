/*
 * Mapper registration whose Register adds no Mapster configuration at all.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    public class CountryPOMap : IMap
    {
        public void Register()
        {
        }
    }
}
