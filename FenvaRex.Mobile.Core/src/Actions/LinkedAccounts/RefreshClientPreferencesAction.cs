/*
 * Refreshes the client's stored preferences from the network. Then, when the environment settings
 * enable notifications, it runs the action that sets up the user's notification preferences. All
 * of this happens in the PrepareAction override of the GuardedAction base.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Configuration;

namespace FenvaRex.Mobile.Core.Actions.LinkedAccounts
{
    public partial class RefreshClientPreferencesAction : GuardedAction, IRefreshClientPreferencesAction
    {
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IChartSettingsService _chartSettingsService;
        private readonly ISetUpUserNotificationPreferencesAction _setUpUserNotificationPreferencesAction;

        public RefreshClientPreferencesAction(IClientPreferencesRepository clientPreferencesRepository,
                                              IChartSettingsService chartSettingsService,
                                              ISetUpUserNotificationPreferencesAction setUpUserNotificationPreferencesAction)
        {
            _clientPreferencesRepository = clientPreferencesRepository;
            _chartSettingsService = chartSettingsService;
            _setUpUserNotificationPreferencesAction = setUpUserNotificationPreferencesAction;
        }

        protected override async Task PrepareAction(CancellationToken cancellationToken)
        {
            // The sync is awaited first, so an exception from it stops the notification setup from
            // running at all.
            await _clientPreferencesRepository.SyncDataWithNetwork();

            // The flag is read from the shared EnvironmentSettings instance on every call. When it
            // is off, only the sync runs.
            if (EnvironmentSettings.Instance.IsNotificationImplemented)
            {
                await _setUpUserNotificationPreferencesAction.Execute();
            }
        }
    }
}
