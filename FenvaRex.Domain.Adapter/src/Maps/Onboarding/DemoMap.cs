/*
 * Registers the demo-account onboarding mappings on Mapster's global config. The registration form
 * goes out as a request DTO, and a successful response becomes a DemoUser with its account
 * details. Queued and bad-request responses become DemoUsers with every value null or zero.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps.Onboarding
{
    /// <summary>
    /// Takes no dependencies.
    /// </summary>
    public class DemoMap : IMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // Only the surname and app code need explicit mapping, and the other request members
            // match by name.
            TypeAdapterConfig<DemoUserRegistrationForm, ApiDemoAccountRequestDTO>.NewConfig()
                .Map(dest => dest.LastName, src => src.Surname)
                .Map(dest => dest.ApplicationSourceCode, src => src.AppCode);
            TypeAdapterConfig<ApiDemoAccountResponseDTO, IDemoUser>.NewConfig()
                .MapWith(src => new DemoUser(src.DemoPeriod, src.FundingAmount, src.Password, src.UserName, src.LeadID, src.CookieID));
            // A queued or refused registration has no account yet: only its status is set, by the caller.
            TypeAdapterConfig<ApiDemoAccountQueuedResponseDTO, IDemoUser>.NewConfig().MapWith(src => new DemoUser(null, 0, null, null, null, null));
            TypeAdapterConfig<ApiDemoAccountBadRequestResponseDTO, IDemoUser>.NewConfig().MapWith(src => new DemoUser(null, 0, null, null, null, null));
        }
    }
}
