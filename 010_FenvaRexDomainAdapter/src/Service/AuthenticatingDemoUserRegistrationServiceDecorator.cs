using FenvaRex.Domain.Adapter.Common;
using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Service
{
    /// <summary>
    /// A decorator around the demo-registration service that also holds the authentication plugin.
    /// It is registered by hand so that it can wrap its base service.
    /// </summary>
    [ManualIoCRegistration]
    public class AuthenticatingDemoUserRegistrationServiceDecorator : IDemoUserRegistrationService
    {
        private readonly IDemoUserRegistrationService _baseService;
        private readonly IDomainAuthenticationPlugin _authenticationPlugin;

        public AuthenticatingDemoUserRegistrationServiceDecorator(IDemoUserRegistrationService baseService, 
            IDomainAuthenticationPlugin authenticationPlugin)
        {
            _baseService = baseService;
            _authenticationPlugin = authenticationPlugin;
        }
    }
}
