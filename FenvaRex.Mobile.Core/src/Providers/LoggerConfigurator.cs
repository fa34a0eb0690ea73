/*
 * Builds the global NLog configuration from the config service's enabled log types. RefreshRules
 * gathers rules into _rules: for each enabled type it adds debug console-window targets and then a
 * type-specific set (file, console or App Center) through extension methods. It then installs a
 * new LoggingConfiguration through LogManager. Configure builds rules only when none exist yet, so
 * repeated calls keep the first configuration, while RefreshRules always rebuilds.
 */
using SOLRIRO.Shared.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using NLog;
using NLog.Config;
using Xamarin.Essentials;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using LogLevel = NLog.LogLevel;

namespace FenvaRex.Mobile.Core.Providers
{
    public class LoggerConfigurator : ILoggerConfigurator
    {
        private readonly IConsoleWindowService _consoleWindowService;
        private readonly IFileLogsService _fileLogsService;
        private readonly IStreamingClient _streamingClient;
        private readonly IUserRepository _userRepository;
        private readonly ITradingAccountsService _tradingAccountsService;
        private readonly IConnectivityWatcher _connectivityWatcher;
        private readonly IDebugAnalyticsService _debugAnalyticsService;
        private readonly IConfigService _configService;

        /// <summary>
        /// Rules from the last RefreshRules call. The field is null until the first build, and
        /// Configure treats null or empty as not yet built.
        /// </summary>
        private IList<LoggingRule> _rules;

        public LoggerConfigurator(IConsoleWindowService consoleWindowService, 
            IFileLogsService fileLogsService, 
            IStreamingClient streamingClient, 
            IUserRepository userRepository, 
            ITradingAccountsService tradingAccountsService,
            IConnectivityWatcher connectivityWatcher,
            IDebugAnalyticsService debugAnalyticsService,
            IConfigService configService)
        {
            _consoleWindowService = consoleWindowService;
            _fileLogsService = fileLogsService;
            _streamingClient = streamingClient;
            _userRepository = userRepository;
            _tradingAccountsService = tradingAccountsService;
            _connectivityWatcher = connectivityWatcher;
            _debugAnalyticsService = debugAnalyticsService;
            _configService = configService;
        }

        public void Configure()
        {
            // If the last refresh produced zero rules because no log type was enabled, every
            // Configure call rebuilds again.
            if (_rules == null || !_rules.Any())
            {
                RefreshRules();
            }
        }

        public void RefreshRules()
        {
            // The list is replaced rather than cleared, so rules from an earlier refresh are
            // dropped.
            _rules = new List<LoggingRule>();

            // Only entries whose value is true are used, in the order the dictionary enumerates
            // them.
            foreach (var logType in _configService.EnabledLogTypes.Where(x => x.Value))
            {
                // The debug targets are added for every enabled type, before that type's own
                // rules, using the level set given by ToNlogLevels for the type.
                _rules.AddDebugTargetsOfTypeForLevels(_consoleWindowService, logType.Key.ToNlogLevels());
                // A type other than File, Console or AppCenter gets only the debug targets added
                // above.
                switch (logType.Key)
                {
                    case LogType.File:
                    {
                        _rules.AddFileRulesForLevels(_userRepository, _tradingAccountsService, _fileLogsService, logType.Key.ToNlogLevels());
                        break;
                    }

                    case LogType.Console:
                        {
                            _rules.AddConsoleRulesForLevels(_userRepository, _tradingAccountsService, logType.Key.ToNlogLevels());
                            break;
                        }

                    case LogType.AppCenter:
                        {
                            _rules.AddAppCenterRulesForLevels(_userRepository, _streamingClient, _tradingAccountsService, 
                                _connectivityWatcher, _debugAnalyticsService, logType.Key.ToNlogLevels());
                            break;
                        }
                }
            }

            // A fresh configuration is built each time instead of editing the current one.
            // Assigning LogManager.Configuration makes NLog apply it to existing loggers.
            var configuration = new LoggingConfiguration();
            foreach (var rule in _rules)
            {
                configuration.LoggingRules.Add(rule);
            }

            LogManager.Configuration = configuration;
        }
    }
}
