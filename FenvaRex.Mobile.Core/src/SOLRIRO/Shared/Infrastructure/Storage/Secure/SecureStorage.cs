/*
 * Stores values in the platform's secure storage through Xamarin.Essentials. Typed values are
 * written and read as JSON, while GetPlainValueAsync returns the stored text as it is.
 */
using MvvmCross.Base;
using System.Threading.Tasks;
using System;
using SOLRIRO.Shared.Abstractions.Storage.Secure;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

using static Xamarin.Essentials.SecureStorage;

namespace SOLRIRO.Shared.Infrastructure.Storage.Secure
{
    public class SecureStorage : ISecureStorage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task AddOrUpdateValueAsync<TValue>(string settingsKey, TValue value)
        {
              // Values are always stored as JSON, so a string is kept with surrounding quotes.
              await Xamarin.Essentials.SecureStorage.SetAsync(settingsKey, JsonConvert.SerializeObject(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<TValue> GetValueAsync<TValue>(string settingsKey, TValue defaultValue)
        {
            var serializedValue = await Xamarin.Essentials.SecureStorage.GetAsync(settingsKey);

            if (!string.IsNullOrEmpty(serializedValue))
            {
                // A stored "null" deserializes to null and falls back to the default. Errors from
                // reading or parsing are not caught here.
                return JsonConvert.DeserializeObject<TValue>(serializedValue)
                       ?? defaultValue;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Returns the raw stored text without JSON decoding. Any read error is swallowed, and
        /// blank text counts as absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<string> GetPlainValueAsync(string settingsKey, string defaultValue)
        {
            string result = null;
            try
            {
                result = await Xamarin.Essentials.SecureStorage.GetAsync(settingsKey);
            }
            catch (Exception)
            {
            }

            return string.IsNullOrWhiteSpace(result) ? defaultValue : result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAll()
        {
            Xamarin.Essentials.SecureStorage.RemoveAll();
        }
    }
}
