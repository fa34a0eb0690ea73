/*
 * A developer screen that sends app usage statistics by email. Its single command first fills
 * AppStatisticsPOs through the prepare action, but only while the collection is empty. It then
 * runs the preview-and-send action. Both actions arrive through the constructor; the collection is
 * created once and never replaced, so bindings keep the same instance.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Dev
{
    [Title(TextId.DevOptionCollectAppUsageStatistics)]
    public class AppUsageStatisticsViewModel : ViewModelBase, IAppUsageStatisticsViewModel
    {
        private readonly IPrepareAppStatisticsAction _prepareAppStatisticsAction;
        private readonly IPreviewAndSendFileInsightsToEmailAction _previewAndSendFileInsightsToEmailAction;

        private IMvxAsyncCommand _sendUsageDataToEmailCommand;

        public AppUsageStatisticsViewModel(IPreviewAndSendFileInsightsToEmailAction previewAndSendFileInsightsToEmailAction,
                                           IPrepareAppStatisticsAction prepareAppStatisticsAction)
        {
            _previewAndSendFileInsightsToEmailAction = previewAndSendFileInsightsToEmailAction;
            _prepareAppStatisticsAction = prepareAppStatisticsAction;
        }

        public ICiObservableCollection<IAppStatisticsPO> AppStatisticsPOs { get; } = new CiObservableCollection<IAppStatisticsPO>();

        /// <summary>
        /// The command is built on first access and the same instance is returned afterwards.
        /// </summary>
        public IMvxAsyncCommand SendUsageDataToEmailCommand => _sendUsageDataToEmailCommand ?? (_sendUsageDataToEmailCommand = new MvxAsyncCommand(SendUsageDataToEmailExecute));

        /// <summary>
        /// An empty collection triggers preparation: the prepare action's delegate receives
        /// AddRange as its callback. Once entries exist, later sends skip this step. If the action
        /// or its delegate is null, preparation is skipped, but the email action still runs.
        /// </summary>
        private async Task SendUsageDataToEmailExecute()
        {
            if (AppStatisticsPOs.Count == 0)
            {
                _prepareAppStatisticsAction?.Action?.Invoke(AppStatisticsPOs.AddRange);
            }
            await _previewAndSendFileInsightsToEmailAction.ExecuteAsync();
        }
    }
}
