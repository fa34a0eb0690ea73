using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.ClientPreferenceObject;
using FenvaRex.Mobile.Core.Common.DataSource.Base;
using Newtonsoft.Json;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Client preference objects: entries (key and value) kept together on the server under the object's key, such as a user name.
    /// </summary>
    public static class ClientPreferenceObjectExtensions
    {
        public delegate bool TryParse<T>(string text, out T value);

        /// <summary>
        /// The entries of the objects stored under the given keys, numbered in order; none for an object never saved.
        /// </summary>
        public static async Task<IRealTimeData<int, ClientPreferenceObjectData>> GetClientPreferencesByKeysAsync(
            this IClientPreferencesRepository repository, params string[] objectKeys)
        {
            var data = new RealTimeData<int, ClientPreferenceObjectData>();
            foreach (var objectKey in objectKeys)
                foreach (var entry in await GetEntriesAsync(repository, objectKey))
                    data[data.Count] = entry;
            return data;
        }

        /// <summary>
        /// Stores the value under the key in the object saved under objectKey, keeping its other entries.
        /// </summary>
        public static async Task<bool> SaveClientPreferenceAsync<T>(this IClientPreferencesRepository repository, string key, T value, string objectKey)
        {
            var entries = (await GetEntriesAsync(repository, objectKey)).Where(entry => entry.Key != key).ToList();
            entries.Add(new ClientPreferenceObjectData { Key = key, Value = Convert(value) });
            return await repository.Save(objectKey, JsonConvert.SerializeObject(entries));
        }

        /// <summary>
        /// The value of the entry under the key, parsed; defaultValue when there is none or it does not parse.
        /// </summary>
        public static T TryGet<T>(this IRealTimeData<int, ClientPreferenceObjectData> data, string key, TryParse<T> tryParse, T defaultValue)
        {
            var entry = data?.Values.LastOrDefault(e => e.Key == key);
            return entry != null && tryParse(entry.Value, out var value) ? value : defaultValue;
        }

        private static async Task<List<ClientPreferenceObjectData>> GetEntriesAsync(IClientPreferencesRepository repository, string objectKey) =>
            (await repository.Get<List<ClientPreferenceObjectData>>(objectKey))?.Value ?? new List<ClientPreferenceObjectData>();

        private static string Convert<T>(T value) => System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
