using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.Actions.Dev
{
    /// <summary>
    /// Writes the tracked method entries to the insights file and opens an e-mail with that file
    /// attached, for the user to look over and send.
    /// </summary>
    public class PreviewAndSendFileInsightsToEmailAction : IPreviewAndSendFileInsightsToEmailAction
    {
        private readonly IMethodsInfoService _methodsInfoService;
        private readonly IFileInsightsService _fileInsightsService;

        public PreviewAndSendFileInsightsToEmailAction(IMethodsInfoService methodsInfoService, IFileInsightsService fileInsightsService)
        {
            _methodsInfoService = methodsInfoService;
            _fileInsightsService = fileInsightsService;
        }

        public async Task ExecuteAsync()
        {
            await _methodsInfoService.WriteToFile();
            await Email.ComposeAsync(new EmailMessage
            {
                Subject = AppResources.DevOptionCollectAppUsageStatistics,
                Attachments = { new EmailAttachment(_fileInsightsService.CurrentFilePath) }
            });
        }
    }
}
