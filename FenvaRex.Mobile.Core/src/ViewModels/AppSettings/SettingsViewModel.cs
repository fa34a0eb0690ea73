/*
 * Shows the top-level settings as menu sections and reports a visit path when the view starts. The
 * section collection is built with the prepare command, and that command fills the same collection
 * through the settings command builder under CiCatchAsync. The command is also exposed publicly,
 * so the view can run it again.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Settings.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    [Title("Settings")]
    public partial class SettingsViewModel : ViewModelBase, ISettingsViewModel
    {
        private readonly IMvxAsyncCommand _prepareSettingsCommand;

        private readonly ICiObservableCollection<IMenuSectionPO> _settingsSections;

        public SettingsViewModel(IInitializeSettingsViewModelCommandBuilder initializeSettingsViewModelCommandBuilder)
        {
            // The lambda reads _settingsSections, which is assigned below; it works because the
            // field is read only when the command runs.
            _prepareSettingsCommand =
                new MvxAsyncCommand(async () => await CiCatchAsync(nameof(_prepareSettingsCommand),
                    () => _settingsSections.Prepare(initializeSettingsViewModelCommandBuilder,
                        _settingsSections).ExecuteAsync()));

            _settingsSections = NewToDispose(CiObservableCollection<IMenuSectionPO>.New(SupportsTextSourcesSatisfiableByIds.New(), _prepareSettingsCommand));
        }

        public IMvxAsyncCommand PrepareSettingsCommand => _prepareSettingsCommand;

        public ICiObservableCollection<IMenuSectionPO> SectionItems => _settingsSections;

        public override void ViewStart()
        {
            // Runs on every view start with no once-only flag, unlike the notification settings
            // screen.
            _analyticsService.AnalyticsVisitPathSetting();
        }
    }
}
