using FenvaRex.Domain.Adapter.Maps.Interfaces;
using MapsterMapper;
using System;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using SOLRIRO.FenvaRex.Core.DTO.Response;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class AuthenticationDetailsMap : IMap
    {
        private readonly IMapper _mapper;
        [SourceTrace]
        public AuthenticationDetailsMap(IMapper mapper)
        {
            _mapper = mapper;
        }
        [SourceTrace]
        public void Register()
        {
            // The login reply becomes the session details: a session means logged in, a weak
            // password has to be changed, and the contacts a second factor can be sent to come along.
            TypeAdapterConfig<ApiLogOnResponseDTO, IAuthenticationDetails>.NewConfig().MapWith(src => new AuthenticationDetails(
                src.Username,
                !string.IsNullOrEmpty(src.Session),
                src.Session,
                src.WeakPassword,
                src.HasAccountOperatorFullPermission,
                src.TwoFactorAuthenticationRequired,
                src.TwoFactorAuthenticationToken,
                src.Additional2FAMethods == null ? null : src.Additional2FAMethods.Select(method => (ITwoFactorAuthenticationMethod)new TwoFactorAuthenticationMethod
                {
                    ContactId = method.ContactId,
                    ContactCategoryId = (TwoFactorAuthenticationContactType)method.ContactCategoryId,
                    Value = method.Value
                }).ToList()));
        }
    }
}
