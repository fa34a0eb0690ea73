/*
 * Registers a demo account through the onboarding endpoint and turns the reply into an IDemoUser
 * whose status marks it successful, queued or in error. Submit remembers the form before
 * registering, so GetPreviousForm and Resubmit work on the last form given to Submit; RegisterUser
 * alone stores nothing. The form is mapped to a request DTO, checked for a chosen income and
 * wealth range, and sent. An ApiException whose status is Accepted or BadRequest is read from its
 * body and mapped, and any other ApiException becomes an OnboardingException with a localized
 * message.
 */
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Enums;
using System;
using System.Net;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Extensions;
using SOLRIRO.FenvaRex.Endpoints.Onboarding;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response;
using FenvaRex.Domain.Adapter.Common;
using FenvaRex.Domain.Adapter.Common.Interfaces;
using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Models.Interfaces;


using MapsterMapper;
using Refit;
using static FenvaRex.Domain.Adapter.Common.Localization;

namespace FenvaRex.Domain.Adapter.Service
{
    public partial class DemoUserRegistrationService : IDemoUserRegistrationService
    {
        private readonly IOnboardingEndpoint _onboardingService;
        private readonly IMapper _mapper;
        /// <summary>
        /// Set only by Submit, so it is null until Submit is first called, and each later Submit
        /// replaces it.
        /// </summary>
        private DemoUserRegistrationForm _previousForm;

        public DemoUserRegistrationService
        (
            IOnboardingEndpoint onboardingService,
            IMapper mapper
        )
        {

            _onboardingService = onboardingService;
            _mapper = mapper;
        }

        public Task<DemoUserRegistrationForm> GetPreviousForm() => Task.FromResult(_previousForm);

        /// <summary>
        /// Sends the last submitted form again, e.g. after a failed or queued registration.
        /// </summary>
        public Task<Response<IDemoUser>> Resubmit() => Submit(_previousForm);

        public Task<Response<IDemoUser>> Submit(DemoUserRegistrationForm demoUserRequest)
        {
            // Stored before the call, so the form is kept even when registration throws and
            // Resubmit can send it again.
            _previousForm = demoUserRequest;
            return RegisterUser(demoUserRequest);
        }

        public async Task<Response<IDemoUser>> RegisterUser(DemoUserRegistrationForm demoUserRequest)
        {
            // The checks below run on the mapped DTO, not on the form, so they see whatever values
            // the mapping produced.
            var mappedModel = _mapper.Map<ApiDemoAccountRequestDTO>(demoUserRequest);

            try
            {
                // Zero means no range was picked. Income is checked first, so when both are zero
                // only the Income error is thrown. These are not ApiExceptions, so they pass the
                // catch below and reach the caller unchanged.
                if (mappedModel.Income == 0)
                {
                    throw new ArgumentNullException(nameof(mappedModel.Income),
                        "Please select option for Income range, Income cannot be zero.");
                }
                else if (mappedModel.Wealth == 0)
                {
                    throw new ArgumentNullException(nameof(mappedModel.Wealth),
                        "Please select option for Wealth range, Wealth cannot be zero.");
                }

                var responseDTO = await _onboardingService.CreateDemoAccount(mappedModel);

                var model = _mapper.Map<IDemoUser>(responseDTO);
                model.RegistrationStatus = DemoAccountCreationStatus.Successful;
                return new Response<IDemoUser>(model);
            }
            catch (ApiException ex)
            {
                // Accepted means the request was taken but the account is not made yet, so the
                // body is read as a queued reply and the user is marked Queued.
                if (ex.StatusCode == HttpStatusCode.Accepted)
                {
                    var queuedResponseDTO = await ex.GetContentAsAsync<ApiDemoAccountQueuedResponseDTO>();
                    var queuedModel = _mapper.Map<IDemoUser>(queuedResponseDTO);
                    queuedModel.RegistrationStatus = DemoAccountCreationStatus.Queued;
                    return new Response<IDemoUser>(queuedModel);
                }

                if (ex.StatusCode == HttpStatusCode.BadRequest)
                {
                    // If the 400 body cannot be read as the bad-request DTO or mapped, that
                    // failure is replaced by the same generic OnboardingException as any other
                    // status.
                    try
                    {
                        var badRequestResponseDTO =
                            await ex.GetContentAsAsync<ApiDemoAccountBadRequestResponseDTO>();
                        var badRequestModel = _mapper.Map<IDemoUser>(badRequestResponseDTO);
                        badRequestModel.RegistrationStatus = DemoAccountCreationStatus.Error;
                        return new Response<IDemoUser>(badRequestModel);
                    }
                    catch (Exception)
                    {
                        throw new OnboardingException(
                            localize("DemoRegistration_UnexpectedError", "We were unable to create your account normally. " +
                            "This usually indicates a problem with your connection or internet. Please wait 5 minutes and try registering again."));
                    }
                }

                // Every other status ends here. Exceptions that are not ApiExceptions are not
                // caught at all and reach the caller as they are.
                throw new OnboardingException(
                    localize("DemoRegistration_UnexpectedError", "We were unable to create your account normally. " +
                    "This usually indicates a problem with your connection or internet. Please wait 5 minutes and try registering again."));
            }
        }
    }
}
