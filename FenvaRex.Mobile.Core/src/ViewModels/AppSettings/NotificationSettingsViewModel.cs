/*
 * Shows notification settings as menu sections and sends one analytics page visit per view-model
 * instance. The section collection is created with the prepare command, and that command fills the
 * same collection through the section command builder, running under CiCatchAsync. Each resume
 * asks to track the visit, but a flag lets only the first resume through.
 */
using System;
using FenvaRex.Mobile.Core.Actions.Settings;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Settings.Notifications.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    [Title("Notifications")]
    public class NotificationSettingsViewModel : ViewModelBase, INotificationSettingsViewModel
    {
        private readonly ICiObservableCollection<IMenuSectionPO> _notificationSettingsSections;
        private readonly IMvxAsyncCommand _prepareNotificationsSettingsSectionCommand;
        private readonly IAnalyticsService _analyticsService;
        private readonly HandleDeviceNotificationPreferenceAction _handleDeviceNotificationPreferenceAction;
        /// <summary>
        /// Kept per instance, so a newly created view model tracks its visit again.
        /// </summary>
        private bool _visitNotificationsPageTracked;

        public NotificationSettingsViewModel(IPrepareNotificationsSettingsSectionCommandBuilder prepareNotificationsSettingsSectionCommandBuilder, IAnalyticsService analyticsService,
            HandleDeviceNotificationPreferenceAction handleDeviceNotificationPreferenceAction)
        {
            // The lambda names _notificationSettingsSections before the next line assigns it. This
            // works because the field is read only when the command runs, after construction has
            // finished.
            _prepareNotificationsSettingsSectionCommand = new MvxAsyncCommand(async () => await CiCatchAsync(nameof(_prepareNotificationsSettingsSectionCommand), () => _notificationSettingsSections.Prepare(prepareNotificationsSettingsSectionCommandBuilder, _notificationSettingsSections).ExecuteAsync()));
            _notificationSettingsSections = NewToDispose(CiObservableCollection<IMenuSectionPO>.New(SupportsTextSourcesSatisfiableByIds.New(), _prepareNotificationsSettingsSectionCommand));
            _analyticsService = analyticsService;
            _handleDeviceNotificationPreferenceAction = handleDeviceNotificationPreferenceAction;
        }

        public ICiObservableCollection<IMenuSectionPO> NotificationSettingsSections => _notificationSettingsSections;

        public override void ViewResume()
        {
            base.ViewResume();

            TrackVisitNotificationsPageIfRequired();
        }

        private void TrackVisitNotificationsPageIfRequired()
        {
            // A screen resumed three times sends only one visit event, from its first resume.
            if (_visitNotificationsPageTracked)
                return;

            _analyticsService.TrackVisitMenuPage(AnalyticsMenuPageId.SettingsNotifications);

            // The flag is set only after the tracking call returns, so if that call throws, the
            // next resume tries again.
            _visitNotificationsPageTracked = true;
        }
    }
}
