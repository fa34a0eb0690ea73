/*
 * Wraps another demo-user registration service and, after a submit or resubmit succeeds with both
 * a user name and a password, signs that user in through the authentication plugin. It then hands
 * back the very same response, while reading the previous form passes straight through.
 */
using FenvaRex.Domain.Adapter.Common;
using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Service
{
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

        public Task<DemoUserRegistrationForm> GetPreviousForm() => _baseService.GetPreviousForm();

        /// <summary>
        /// The inner call finishes first, and the sign-in is awaited before the caller gets the
        /// response, so a failing Authenticate surfaces as this call's exception.
        /// </summary>
        public async Task<Response<IDemoUser>> Resubmit() => await AuthenticateIfCreated(await _baseService.Resubmit());

        public async Task<Response<IDemoUser>> Submit(DemoUserRegistrationForm demoUserRequest) =>
            await AuthenticateIfCreated(await _baseService.Submit(demoUserRequest));

        /// <summary>
        /// A demo account that comes back with credentials is signed in at once; a queued one has
        /// none yet.
        /// </summary>
        private async Task<Response<IDemoUser>> AuthenticateIfCreated(Response<IDemoUser> response)
        {
            // A failed response, a null value or a missing user name or password skips the
            // sign-in.
            if (response.IsSuccess && response.Value?.UserName != null && response.Value.Password != null)
                await _authenticationPlugin.Authenticate(response.Value.UserName, response.Value.Password);
            return response;
        }
    }
}
