/*
 * Loads boolean feature flags from a JSON file embedded in this assembly and serves them by enum
 * key. LoadFeatureFlags must run before the indexer is read, because the indexer only finds flags
 * that a load added. The static Instance points at the most recently constructed service, or is
 * resolved lazily through the service locator when none has been set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using CommonServiceLocator;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Services
{
    [ManualIoCRegistration]
    public class FeatureFlagsService : IFeatureFlagsService
    {
        private readonly IFileHelper _fileHelper;
        private readonly IConfigService _configService;
        private readonly Dictionary<FeatureFlagsKeys, bool> _currentFeatureFlags;

        private static IFeatureFlagsService _instance;

        public FeatureFlagsService(IFileHelper fileHelper, IConfigService configService)
        {
            _fileHelper = fileHelper ?? throw new ArgumentNullException(nameof(fileHelper));
            _configService = configService ?? throw new ArgumentNullException(nameof(configService));
            _currentFeatureFlags = new Dictionary<FeatureFlagsKeys, bool>();
            Instance = this;
        }

        public static IFeatureFlagsService Instance
        {
            get => _instance ?? (_instance = ServiceLocator.Current.GetInstance<IFeatureFlagsService>());
            set => _instance = value;
        }

        public bool this[FeatureFlagsKeys featureFlagKey]
        {
            // A key that no load added throws KeyNotFoundException from the dictionary.
            get => _currentFeatureFlags[featureFlagKey];
        }

        private string FeatureFlagsResourceName
            => "FenvaRex.Mobile.Core.Resources.FeatureFlags.JSON.featureFlags.json";

        public void LoadFeatureFlags()
        {
            var assembly = typeof(FeatureFlagsService).GetTypeInfo().Assembly;
            // Without the embedded flags file no flag is set.
            using var stream = assembly.GetManifestResourceStream(FeatureFlagsResourceName);
            var result = stream == null ? "{}" : _fileHelper.ReadStream(stream);

            var json = JObject.Parse(result);

            foreach (var kvp in json)
            {
                var keyStr = kvp.Key;
                // Each value is converted before its key is checked, so a value that cannot become
                // a bool throws here and stops the load, even for a key that would be skipped.
                var keyValue = kvp.Value.ToObject<bool>();

                // Case-sensitive name match; names not in FeatureFlagsKeys are skipped, while a
                // numeric string such as "7" also parses even if no member has that value.
                var isKeyValid = Enum.TryParse(keyStr, out FeatureFlagsKeys parsedKey);
                var featureKey = parsedKey;

                if (!isKeyValid)
                {
                    continue;
                }

                AddToDictionary(new KeyValuePair<FeatureFlagsKeys, bool>(featureKey, keyValue));
            }
        }

        private void AddToDictionary(KeyValuePair<FeatureFlagsKeys, bool> kvp)
        {
            // Loading again overwrites values for keys in the file; flags missing from it keep
            // their earlier values.
            if (!_currentFeatureFlags.TryAdd(kvp.Key, kvp.Value))
            {
                _currentFeatureFlags[kvp.Key] = kvp.Value;
            }
        }
    }
}
