/*
 * Registers a Mapster rule that builds a two-factor method presentation object from the domain
 * method's contact id, category and value.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using MapsterMapper;
using Mapster;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Mapster registration for additional two-factor method screen objects, using the injected
    /// mapper.
    /// </summary>
    public class Additional2FaMethodPOMap : IMap
    {
        readonly IMapper _mapper;

        public Additional2FaMethodPOMap(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Mapster's global settings only hold this rule after Register runs, so it must be called
        /// before these types are mapped.
        /// </summary>
        public void Register()
        {
            // The category id is cast to int, then to ContactCategory, so the enum member is
            // picked by its number.
            TypeAdapterConfig<ITwoFactorAuthenticationMethod, Additional2FaMethodPO>.NewConfig()
                .MapWith(src => new Additional2FaMethodPO(src.ContactId, (ContactCategory)(int)src.ContactCategoryId, src.Value));
        }
    }
}
