/*
 * Loads the app configuration from two embedded CSV resources chosen by the brand and environment
 * types, merges them into one key/value map, and exposes typed settings read from that map. Both
 * environment types must be set before ReadConfiguration is called. Typed properties filled by
 * BuildConfig keep their values until the next read, while the others parse _currentConfig on each
 * access. Developer options sit in a separate in-memory map and are not persisted, and the mock
 * and PPE flags go through IConfigStorage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Config.EnvironmentConfig;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Storage;
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Core.Services
{
    [ManualIoCRegistration]
    public class ConfigService : IConfigService
    {
        private readonly IConfigStorage _configStorage;
        private readonly IFileHelper _fileHelper;
        /// <summary>
        /// Holds the merged key/value pairs; ReadConfiguration clears and refills it.
        /// </summary>
        private readonly Dictionary<string, string> _currentConfig = new Dictionary<string, string>();
        /// <summary>
        /// Developer options keyed by name; a missing key counts as false.
        /// </summary>
        private readonly Dictionary<string, bool> _devOptions = new Dictionary<string, bool>();
        private bool _configurationHasBeenRead;
        private EnvironmentType _fenvaRexEnvironment = EnvironmentType.None;
        private EnvironmentType _brandConfigEnvironment = EnvironmentType.None;

        // Info: This should not be used by the Modular Monolith. Use ICoreIoC only.
        private static IConfigService solriroIoC;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigService(IFileHelper fileHelper, IConfigStorage configStorage)
        {
            _fileHelper = fileHelper;
            _configStorage = configStorage;
        }

        /// <summary>
        /// Write-only setter that stores an instance in the static field.
        /// </summary>
        public static IConfigService Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => solriroIoC = value;
        }

        public EnvironmentType FenvaRexEnvironment
        {
            // Warning! Config overload usage!
            // Env Type saving on startup in applications Resources.
            get => _fenvaRexEnvironment;
            set => _fenvaRexEnvironment = value;
        }

        public EnvironmentType BrandConfigEnvironment
        {
            set => _brandConfigEnvironment = value;
        }

        public bool PerformanceMetricsEnabled { get; private set; }

        public bool AutomationEnabled { get; private set; }

        public bool FirstTimeSetUpEnabled { get; private set; }

        public IReadOnlyDictionary<string, string> Current => _currentConfig;

        public bool IsPushSoftAskEnabled { get; private set; }

        /// <summary>
        /// A missing key gives false. Present text must be "true" or "false" in any letter case, or
        /// bool.Parse throws.
        /// </summary>
        public bool InAppReviewEnabled => _currentConfig.TryGetValue(nameof(InAppReviewEnabled), out var value) && bool.Parse(value);

        public string Host => _currentConfig.TryGetValue(nameof(Host), out var value) ? value : null;

        public string AppName => _currentConfig.TryGetValue(ConfigKeys.Keys.BrandName, out var value) ? value : null;

        /// <summary>
        /// A missing key gives 0, and text that is not an integer makes int.Parse throw.
        /// </summary>
        public int DelayToWaitBeforeNavActionFSImplementation =>
            _currentConfig.TryGetValue(nameof(DelayToWaitBeforeNavActionFSImplementation), out var value) ? int.Parse(value) : 0;

        /// <summary>
        /// Each log type with the developer option stored under its name.
        /// </summary>
        public IReadOnlyDictionary<LogType, bool> EnabledLogTypes =>
            Enum.GetValues<LogType>().ToDictionary(logType => logType, logType => _devOptions.TryGetValue(logType.GetDevOptionName(), out var enabled) && enabled);

        public bool UseMocksForV2TradesAndOrders
        {
            set => _configStorage.PpeApiIsEnabled = value;
        }

        public bool UseMocksForSimulations
        {
            set => _configStorage.PpeApiIsEnabled = value;
        }

        public bool UseOnlyMockedDataEnabled
        {
            get => _configStorage.OnlyMockedDataEnabled == true;
            set => _configStorage.OnlyMockedDataEnabled = value;
        }

        //Defaults to false, needs to set in ConfigurationOverwriter to correct this in a development scenario
        public bool AndroidFrameMetricsServiceEnabled { get; set; }

        public string PerformanceDiagnosticSupportEmailAddress { get; private set; }

        public bool MemoryMonitorEnabled { get; private set; }

        /// <summary>
        /// An unknown key throws KeyNotFoundException, unlike the TryGetValue-based properties.
        /// </summary>
        public string this[string configKey] => Current[configKey];

        /// <summary>
        /// Builds a new AppConfiguration over the current map on each access.
        /// </summary>
        public AppConfiguration Configuration => new AppConfiguration(_currentConfig);

        public RemoteConfig RemoteConfig { get; } = new RemoteConfig();

        public Task<bool> GetCddCompleted() => Task.FromResult(Configuration.CddCompleted);

        /// <summary>
        /// The file name is formed from the environment's embedded-resource key and resolved
        /// through the file helper.
        /// </summary>
        private string GetBrandConfigResourceName =>
            _fileHelper.GetResourceName($"brand_config-{_brandConfigEnvironment.ToEmbeddedResourceKey()}.csv");

        private string GetFenvaRexResourceName =>
            _fileHelper.GetResourceName($"overwrite_config-{_fenvaRexEnvironment.ToEmbeddedResourceKey()}.csv");

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadConfiguration()
        {
            // Throws ConfigurationInvalidException if either environment type is still None,
            // before anything is read.
            ValidateEnvironmentPresent(nameof(_fenvaRexEnvironment), _fenvaRexEnvironment.ToString());
            ValidateEnvironmentPresent(nameof(_brandConfigEnvironment), _brandConfigEnvironment.ToString());

            // The map is emptied first, so an exception later in the method leaves only part of
            // the configuration loaded.
            _currentConfig.Clear();

            // Brand config is read first, so any key that also appears in the overwrite file takes
            // the overwrite value. For example, "Host,a" followed by "Host,b" leaves Host as "b".
            using (var reader = new StreamReader(_fileHelper.GetEmbeddedResourceStream(GetBrandConfigResourceName)))
            {
                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    if (string.IsNullOrWhiteSpace(line))
                        continue;

                    // Only the first two fields are used, trimmed. A line "Key,a,b" stores "a",
                    // and a line with no comma is skipped.
                    var values = line.Split(',');
                    if (values.Length >= 2)
                        AddToDictionary(new KeyValuePair<string, string>(values[0].Trim(), values[1].Trim()));
                }
            }

            // The same parsing as above is applied to the overwrite file.
            using (var reader = new StreamReader(_fileHelper.GetEmbeddedResourceStream(GetFenvaRexResourceName)))
            {
                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    if (string.IsNullOrWhiteSpace(line))
                        continue;

                    var values = line.Split(',');
                    if (values.Length >= 2)
                        AddToDictionary(new KeyValuePair<string, string>(values[0].Trim(), values[1].Trim()));
                }
            }

            // Each of the six keys read by BuildConfig must be present, and the boolean ones must
            // parse, or the read fails here.
            BuildConfig();

            // Needs the "FenvaRexEnvironment" key in one of the files, otherwise the indexer
            // throws.
            CheckConfig();

            // Set only after every step has succeeded.
            _configurationHasBeenRead = true;
        }

        /// <summary>
        /// The HTTP traffic is logged while the dev option of that name is on.
        /// </summary>
        public bool LogHttpCommunication => _devOptions.TryGetValue(nameof(LogHttpCommunication), out var enabled) && enabled;

        /// <summary>
        /// Overwrites any previous value for the key.
        /// </summary>
        public void SetDevOption(string key, bool value) => _devOptions[key] = value;

        public void SwitchToPPEApi(bool enabled) => _configStorage.PpeApiIsEnabled = enabled;

        public void FilterOutDebugStringLogs(bool enabled) => SetDevOption("FilterOutDebugStringLogsEnabled", enabled);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildConfig()
        {
            // A missing key throws KeyNotFoundException, and text other than true or false throws
            // FormatException.
            PerformanceMetricsEnabled = bool.Parse(_currentConfig[ConfigKeys.PerformanceMetricsConfigKeys.PerformanceMetricsEnabled]);
            AutomationEnabled = bool.Parse(_currentConfig[ConfigKeys.AutomationFeaturesConfigKeys.AutomationFeatures]);
            MemoryMonitorEnabled = bool.Parse(_currentConfig[ConfigKeys.AppDiagnosticConfigKey.MemoryDiagnosticsSupport]);
            PerformanceDiagnosticSupportEmailAddress = _currentConfig[ConfigKeys.AppDiagnosticConfigKey.PerformanceDiagnosticsSupportEmailAddress];
            FirstTimeSetUpEnabled = bool.Parse(_currentConfig[ConfigKeys.MobileAppConfigKeys.FirstTimeSetUpModuleEnabled]);
            IsPushSoftAskEnabled = bool.Parse(_currentConfig[ConfigKeys.UserOnboardingFeaturesConfigKeys.IsPushSoftAskEnabled]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddToDictionary(KeyValuePair<string, string> kvp)
        {
            // Later values replace earlier ones; this is what lets the overwrite file win.
            if (_currentConfig.ContainsKey(kvp.Key))
                _currentConfig[kvp.Key] = kvp.Value;
            else
                _currentConfig.Add(kvp.Key, kvp.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckConfig() =>
            _currentConfig.CheckCiConfigKeys(_currentConfig["FenvaRexEnvironment"]);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateEnvironmentPresent(string envKey, string expectedValue)
        {
            // Blank text, or the text of EnvironmentType.None, counts as unset.
            if (string.IsNullOrWhiteSpace(expectedValue) || expectedValue == EnvironmentType.None.ToString())
            {
                throw new ConfigurationInvalidException($"{nameof(ConfigService)}.{envKey} has not been set.");
            }
        }
    }
}
