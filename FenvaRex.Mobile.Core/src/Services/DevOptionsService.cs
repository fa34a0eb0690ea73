/*
 * Builds the developer menu, a fixed list of options that open diagnostic screens, change the
 * environment, or toggle dev flags held by the config service. Toggles for log types write a
 * dev-option flag and then refresh the logger rules. The mock, API and debug-filter toggles write
 * config-service properties or call its methods directly. Visibility changes and top-level option
 * changes reach listeners through two events that have explicit delegate backing fields.
 */
using FenvaRex.Mobile.BackdoorsLog;
using FenvaRex.Mobile.Core.Config.EnvironmentConfig;
using SOLRIRO.Shared.Abstractions.Dev;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Abstractions.Services;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Builds the developer menu once, in the constructor. The option list cannot change
    /// afterwards.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class DevOptionsService : IDevOptionsService
    {
        private readonly IConfigService _configService;
        private readonly IFeatureFlagsService _featureFlagsService;
        private readonly IConsoleWindowService _consoleWindowService;
        private readonly ILoggerConfigurator _logConfigurator;
        private readonly IMvxAsyncCommand _navigateToKvpSpoofingCommand;
        private readonly IMvxAsyncCommand _navigateToAppUsageStatistics;
        private readonly IMvxAsyncCommand<INavigateToPerformanceDiagnosticViewModelParams> _navigateToPerformanceDiagnostic;
        private readonly IConfigStorage _configStorage;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Starts false, so the menu is hidden until DevOptionsVisible is first set to true.
        /// </summary>
        private bool _devOptionsVisible;
        private EventHandler _mainOptionChanged;
        private EventHandler<bool> _devOptionsVisibilityChanged;
        /// <summary>
        /// Assigned once in the constructor and never replaced, so AvailableOptions returns the
        /// same instance on every read.
        /// </summary>
        private readonly IReadOnlyList<IDevOption> _availableOptions;

        /// <summary>
        /// Every dependency is stored in a field before the option list is built, because
        /// ChangeEnvironmentDevOptionParams receives the config service, config storage and dialog
        /// service at construction time. The handler method groups in the list are bound to this
        /// instance and read the fields only when a toggle fires.
        /// </summary>
        public DevOptionsService(
            IConfigService configService,
            IConsoleWindowService consoleWindowService,
            INavigateToViewModelCommandBuilder<KVPSpoofingViewModel> navigateToKvpSpoofingCommandBuilder,
            INavigateToViewModelCommandBuilder<AppUsageStatisticsViewModel> navigateToAppUsageStatisticsCommandBuilder,
            ILoggerConfigurator logConfigurator,
            INavigateToViewModelCommandBuilder<PerformanceDiagnosticViewModel, INavigateToPerformanceDiagnosticViewModelParams> navigateToPerformanceDiagnostic,
            IConfigStorage configStorage,
            IDialogService dialogService,
            IFeatureFlagsService featureFlagsService)
        {
            _configService = configService;
            _consoleWindowService = consoleWindowService;
            // The navigation commands are built up front so the option lambdas below can capture
            // them.
            _navigateToKvpSpoofingCommand = navigateToKvpSpoofingCommandBuilder.BuildCommand();
            _navigateToAppUsageStatistics = navigateToAppUsageStatisticsCommandBuilder.BuildCommand();
            _logConfigurator = logConfigurator;
            _navigateToPerformanceDiagnostic = navigateToPerformanceDiagnostic.BuildCommand();
            _configStorage = configStorage;
            _dialogService = dialogService;
            _featureFlagsService = featureFlagsService;

            // The list order is the menu order: four executable entries, a nested Backdoor Logs
            // section with five log-type toggles, and one group holding the Mocks, Api and Logs
            // sections. The Mocks entries and ConsoleWindowEnabled pass DevOptions members as
            // their names. PPEApi and FilterOutDebugStringLogsEnabled pass the member name through
            // nameof instead.
            _availableOptions = new List<IDevOption>
            {
                new ExecutableDevOption(new ChangeEnvironmentDevOptionParams(_configService, _configStorage, _dialogService), "Change Environment"),
                new ExecutableDevOption(new MvxAsyncCommand(() => _navigateToKvpSpoofingCommand.ExecuteAsync()), "Key Value Pair Spoofing"),
                new ExecutableDevOption(new MvxAsyncCommand(() => _navigateToAppUsageStatistics.ExecuteAsync()), "App Usage Statistics"),
                new ExecutableDevOption(new MvxAsyncCommand(() => _navigateToPerformanceDiagnostic.ExecuteAsync(new NavigationParams.NavigateToPerformanceDiagnosticViewModelParams(true))), "Spotlight Performance Diagnostic"),
                new NestedDevOption("Backdoor Logs", new List<ISelectableDevOption>
                {
                    new SelectableDevOption(enabled => SetLogType(LogType.HelperLogs, enabled), LogType.HelperLogs.GetDevOptionName()),
                    new SelectableDevOption(enabled => SetLogType(LogType.AppLogs, enabled), LogType.AppLogs.GetDevOptionName()),
                    new SelectableDevOption(enabled => SetLogType(LogType.ErrorLogs, enabled), LogType.ErrorLogs.GetDevOptionName()),
                    new SelectableDevOption(enabled => SetLogType(LogType.MocksLogs, enabled), LogType.MocksLogs.GetDevOptionName()),
                    new SelectableDevOption(enabled => SetLogType(LogType.PerformanceMonitoring, enabled), LogType.PerformanceMonitoring.GetDevOptionName())
                }),
                new DevOptionsGroup(
                    new NestedDevOption(nameof(DevOptions.Mocks), new List<ISelectableDevOption>
                    {
                        new SelectableDevOption(HandleUseMocksForV2TradesAndOrdersOptionChanged, DevOptions.MocksForV2TradesAndOrders),
                        new SelectableDevOption(HandleUseOnlyMockedDataOptionChanged, DevOptions.OnlyMockedDataForSimulations),
                        new SelectableDevOption(HandleUseMocksForSimulationsOptionChanged, DevOptions.MocksForSimulations),
                    }),
                    new NestedDevOption(nameof(DevOptions.Api), new List<ISelectableDevOption>
                    {
                        new SelectableDevOption(HandlePPEApiOptionChanged, nameof(DevOptions.PPEApi)),
                    }),
                    new NestedDevOption(nameof(DevOptions.Logs), new List<ISelectableDevOption>
                    {
                        new SelectableDevOption(HandleFilterOutDebugLogsOptionChanged, nameof(DevOptions.FilterOutDebugStringLogsEnabled)),
                        new SelectableDevOption(HandleConsoleWindowOptionChanged, DevOptions.ConsoleWindowEnabled),
                    })
                ).AsDevOption(),
            };
        }

        /// <summary>
        /// Add and remove combine into the backing field so SetOption can invoke it. Handlers run
        /// in the order they subscribed. Removing a handler that was never added leaves the field
        /// unchanged.
        /// </summary>
        public event EventHandler MainOptionChanged
        {
            add
            {
                _mainOptionChanged = (EventHandler)Delegate.Combine(_mainOptionChanged, value);
            }
            remove
            {
                _mainOptionChanged = (EventHandler)Delegate.Remove(_mainOptionChanged, value);
            }
        }

        /// <summary>
        /// Listeners get the new visibility as the bool argument, so they never need to read
        /// DevOptionsVisible back.
        /// </summary>
        public event EventHandler<bool> DevOptionsVisibilityChanged
        {
            add
            {
                _devOptionsVisibilityChanged = (EventHandler<bool>)Delegate.Combine(_devOptionsVisibilityChanged, value);
            }
            remove
            {
                _devOptionsVisibilityChanged = (EventHandler<bool>)Delegate.Remove(_devOptionsVisibilityChanged, value);
            }
        }

        /// <summary>
        /// Exposed read-only. Callers cannot add or remove options, which keeps the menu fixed
        /// after construction.
        /// </summary>
        public IReadOnlyList<IDevOption> AvailableOptions => _availableOptions;

        /// <summary>
        /// Points the app at another environment and reads that environment's configuration.
        /// </summary>
        public void SwitchEnvironment(EnvironmentType environment)
        {
            // The environment is assigned before ReadConfiguration is called, so the read runs
            // with the new environment already in place.
            _configService.FenvaRexEnvironment = environment;
            _configService.ReadConfiguration();
        }

        public bool DevOptionsVisible
        {
            // Subscribers learn changes from the event argument, which fires only when the value
            // changes.
            get => _devOptionsVisible;
            set
            {
                // Setting the value it already holds returns early, so repeated sets raise no
                // event.
                if (_devOptionsVisible == value) return;
                _devOptionsVisible = value;
                _devOptionsVisibilityChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Only top-level options raise MainOptionChanged. Nested options just persist their value.
        /// </summary>
        private void SetOption(string key, bool value, bool isNested)
        {
            // The value is stored for nested and top-level options alike. Only the event depends
            // on isNested.
            _configService.SetDevOption(key, value);
            if (!isNested)
            {
                _mainOptionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This handler and the ones below it write to the config service directly instead of going
        /// through SetOption. Toggling them therefore never raises MainOptionChanged.
        /// </summary>
        private void HandleUseMocksForV2TradesAndOrdersOptionChanged(bool enabled)
        {
            _configService.UseMocksForV2TradesAndOrders = enabled;
        }

        private void HandleUseOnlyMockedDataOptionChanged(bool enabled)
        {
            _configService.UseOnlyMockedDataEnabled = enabled;
        }

        private void HandleUseMocksForSimulationsOptionChanged(bool enabled)
        {
            _configService.UseMocksForSimulations = enabled;
        }

        private void HandlePPEApiOptionChanged(bool enabled)
        {
            // Switching the API goes through a config-service method, not a property. Whatever
            // extra work that switch does stays inside the config service.
            _configService.SwitchToPPEApi(enabled);
        }

        private void HandleFilterOutDebugLogsOptionChanged(bool enabled)
        {
            _configService.FilterOutDebugStringLogs(enabled);
        }

        private void HandleConsoleWindowOptionChanged(bool enabled)
        {
            // The console-window toggle is routed through SetLogType, so its state is stored under
            // ConsoleLogWindow's dev-option name, not under its menu label. Like the Backdoor Logs
            // toggles, it also triggers a logger-rule refresh.
            var logType = LogType.ConsoleLogWindow;

            SetLogType(logType, enabled);
        }

        /// <summary>
        /// The dev-option flag is stored before the logging rules are refreshed, so the refresh
        /// can read the new setting.
        /// </summary>
        private void SetLogType(LogType logType, bool isEnabled)
        {
            // For example, switching HelperLogs on stores true under
            // LogType.HelperLogs.GetDevOptionName(), and only then are the rules refreshed.
            // Switching it off repeats the same two steps with false.
            _configService.SetDevOption(logType.GetDevOptionName(), isEnabled);

            _logConfigurator.RefreshRules();
        }
    }
}
