/*
 * Checks that a configuration dictionary has a non-blank value for each required server URL key,
 * and throws one exception naming the environment and every missing key.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Exceptions;

namespace FenvaRex.Mobile.Core.Helpers
{
    public static class ConfigExtensions
    {
        private static readonly string[] CiConfigKeys = { ConfigKeys.Urls.CiApi, ConfigKeys.Urls.Dralelia };

        /// <summary>
        /// The configuration read for the environment must name the servers the app talks to.
        /// </summary>
        public static void CheckCiConfigKeys(this IReadOnlyDictionary<string, string> config, string environment)
        {
            // Absent keys and null, empty or whitespace values all count as missing, and all of
            // them are collected first so one message lists them.
            var missingKeys = CiConfigKeys.Where(key => !config.TryGetValue(key, out var value) || string.IsNullOrWhiteSpace(value)).ToList();
            if (missingKeys.Any())
            {
                throw new ConfigurationInvalidException($"The {environment} configuration has no value for {string.Join(", ", missingKeys)}.");
            }
        }
    }
}
