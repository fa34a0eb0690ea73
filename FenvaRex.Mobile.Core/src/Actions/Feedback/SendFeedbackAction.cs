/*
 * Composes a feedback e-mail from the form and reports whether it got that far. Invalid feedback
 * returns false before any e-mail work. Valid feedback opens the composer, then marks the form's
 * state Success and returns true.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.Feedback.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.Actions.Feedback
{
    /// <summary>
    /// Sends valid feedback through the device's e-mail composer to the brand's support address, its subject naming the app
    /// version, the user and the device, and marks the request a success; invalid feedback is not sent.
    /// </summary>
    public class SendFeedbackAction : ISendFeedbackAction
    {
        private readonly IApplicationInfoProvider _applicationInfoProvider;
        private readonly IUserRepository _userRepository;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IConfigService _configService;

        public SendFeedbackAction(IApplicationInfoProvider applicationInfoProvider, IUserRepository userRepository, IDeviceInfoService deviceInfoService, IConfigService configService)
        {
            _configService = configService;
            _applicationInfoProvider = applicationInfoProvider;
            _userRepository = userRepository;
            _deviceInfoService = deviceInfoService;
        }

        public async Task<bool> DoSendFeedbackAction(SendFeedbackParameter parameter)
        {
            var feedback = parameter.Feedback;
            // Checked first, so invalid content never reaches the composer and the form's state is
            // left as it was.
            if (!feedback.IsValid)
                return false;

            // With no current user the name interpolates as empty, leaving a double space in the
            // subject; because the call is awaited, a composer exception skips the Success state
            // and propagates.
            await Email.ComposeAsync(new EmailMessage
            {
                Subject = $"Feedback {_applicationInfoProvider.VersionString} {_userRepository.GetUser()?.Username} {_deviceInfoService.Manufacturer} {_deviceInfoService.Model} ({_deviceInfoService.Platform})",
                Body = feedback.Content,
                To = { _configService.PerformanceDiagnosticSupportEmailAddress }
            });
            // Set only after the composer call returns, so the state reflects a completed compose.
            feedback.ProcessFeedbackRequestState = ProcessFeedbackRequestState.Success;
            return true;
        }
    }
}
