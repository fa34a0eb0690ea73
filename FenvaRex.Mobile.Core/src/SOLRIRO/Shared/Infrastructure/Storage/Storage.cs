/*
 * Persists typed values as JSON text in the app settings store, one string per key. Writes catch
 * and log any failure, while reads let parse errors propagate. The settings store, serializer
 * settings and logger are static, so all instances share them.
 */
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Storage;
using SOLRIRO.Shared.Common.ApplicationInformation;
using NLog;
using FenvaRex.Mobile.Libs.Miscellaneous.Loggers;

namespace SOLRIRO.Shared.Infrastructure.Storage
{
    public class Storage : IStorage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdateValue<TValue>(string settingsKey, TValue value)
        {
            try
            {
                // Serializer settings ask Json.NET to write type names for objects, and reads use
                // the same settings so the two sides match. Primitives such as true are written as
                // plain JSON.
                var serializedValue = JsonConvert.SerializeObject(value, _settings);

                _appSettings.AddOrUpdateValue(settingsKey, serializedValue);
            }
            catch (System.Exception ex)
            {
                // A failed write is only logged; the previous value under the key stays in place.
                AnotarLogger.ErrorWithData(ex, "Storage");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TValue GetValueOrDefault<TValue>(string settingsKey, TValue defaultValue = default)
        {
            // A missing key comes back as null and yields the caller's default. A stored "null"
            // text is not null here, so it is deserialized instead.
            var serializedValue = _appSettings.GetValueOrDefault(settingsKey, null);
            return serializedValue == null ? defaultValue : JsonConvert.DeserializeObject<TValue>(serializedValue, _settings);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsKey(string settingsKey) => _appSettings.Contains(settingsKey);

        private static ISettings _appSettings = Plugin.Settings.CrossSettings.Current;
        private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All
        };
        private static Logger AnotarLogger = NLog.LogManager.GetLogger(ApplicationAssemblyInformation.Current.SolriroApplicationPrefix + ".Storage");
    }
}
