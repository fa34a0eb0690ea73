using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using NLog;
using NLog.Config;
using NLog.Targets;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// The logging rules the logger configuration builds for each log type switched on: each rule
    /// writes the given levels of every logger to its target, the entry tagged with the signed-in
    /// user and the selected trading account.
    /// </summary>
    public static class LoggingRulesExtensions
    {
        private const string ConsoleWindowTargetName = "ConsoleWindow";

        /// <summary>
        /// The entries kept in the session's log file.
        /// </summary>
        public static void AddFileRulesForLevels(this IList<LoggingRule> rules, IUserRepository userRepository,
            ITradingAccountsService tradingAccountsService, IFileLogsService fileLogsService, IEnumerable<LogLevel> levels) =>
            rules.AddRuleForLevels(new EntryTarget("File", (_, entry) => fileLogsService.AppendLogEntry(Tagged(userRepository, tradingAccountsService, entry))), levels);

        /// <summary>
        /// The entries written to the device's console.
        /// </summary>
        public static void AddConsoleRulesForLevels(this IList<LoggingRule> rules, IUserRepository userRepository,
            ITradingAccountsService tradingAccountsService, IEnumerable<LogLevel> levels) =>
            rules.AddRuleForLevels(new EntryTarget("Console", (_, entry) => Console.Error.WriteLine(Tagged(userRepository, tradingAccountsService, entry))), levels);

        /// <summary>
        /// The entries sent with the crash reports, as analytics events carrying the user, the
        /// trading account, the streaming server and the network the device was on.
        /// </summary>
        public static void AddAppCenterRulesForLevels(this IList<LoggingRule> rules, IUserRepository userRepository, IStreamingClient streamingClient,
            ITradingAccountsService tradingAccountsService, IConnectivityWatcher connectivityWatcher, IDebugAnalyticsService debugAnalyticsService,
            IEnumerable<LogLevel> levels) =>
            rules.AddRuleForLevels(new EntryTarget("AppCenter", (logEvent, entry) => debugAnalyticsService.TrackEvent(logEvent.Level.Name, new Dictionary<string, string>
            {
                ["Message"] = entry,
                ["User"] = Who(userRepository, tradingAccountsService),
                ["StreamingServer"] = streamingClient.ServerAddressesAfterLoadBalancing,
                ["Network"] = connectivityWatcher.CurrentNetworkAccess.ToString()
            })), levels);

        /// <summary>
        /// The entries shown in the developers' console window: one rule for every log type, which
        /// takes the levels of each type that adds to it.
        /// </summary>
        public static void AddDebugTargetsOfTypeForLevels(this IList<LoggingRule> rules, IConsoleWindowService consoleWindowService, IEnumerable<LogLevel> levels)
        {
            var rule = rules.FirstOrDefault(r => r.Targets.Any(t => t.Name == ConsoleWindowTargetName));
            if (rule == null)
            {
                rules.AddRuleForLevels(new EntryTarget(ConsoleWindowTargetName, (_, entry) => consoleWindowService.Log(entry)), levels);
                return;
            }

            foreach (var level in levels)
                rule.EnableLoggingForLevel(level);
        }

        private static void AddRuleForLevels(this IList<LoggingRule> rules, Target target, IEnumerable<LogLevel> levels)
        {
            var rule = new LoggingRule("*", target);
            foreach (var level in levels)
                rule.EnableLoggingForLevel(level);

            rules.Add(rule);
        }

        private static string Tagged(IUserRepository userRepository, ITradingAccountsService tradingAccountsService, string entry) =>
            $"[{Who(userRepository, tradingAccountsService)}] {entry}";

        private static string Who(IUserRepository userRepository, ITradingAccountsService tradingAccountsService) =>
            userRepository.TryGetUser(out var user) ? $"{user.Username}/{tradingAccountsService.SelectedTradingAccountId}" : "-";

        /// <summary>
        /// Hands each rendered entry, with its event, to the writer it is built with.
        /// </summary>
        private sealed class EntryTarget : TargetWithLayout
        {
            private readonly Action<LogEventInfo, string> _write;

            public EntryTarget(string name, Action<LogEventInfo, string> write)
            {
                Name = name;
                _write = write;
                Layout = "${longdate} ${level:uppercase=true} ${logger}: ${message}${onexception: ${exception:format=tostring}}";
            }

            protected override void Write(LogEventInfo logEvent) => _write(logEvent, RenderLogEvent(Layout, logEvent));
        }
    }
}
