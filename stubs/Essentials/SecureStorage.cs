// Stand-in for Xamarin.Essentials.SecureStorage: values kept in a JSON file under the user's data folder.
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static readonly object Gate = new();

        /// <summary>The file that holds the stored values; a host may point it elsewhere.</summary>
        public static string FilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FenvaRex", "securestorage.json");

        public static Task<string> GetAsync(string key)
        {
            lock (Gate)
                return Task.FromResult(Load().TryGetValue(key, out var value) ? value : null);
        }

        public static Task SetAsync(string key, string value)
        {
            lock (Gate)
            {
                var values = Load();
                values[key] = value;
                Save(values);
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (Gate)
            {
                var values = Load();
                var removed = values.Remove(key);
                Save(values);
                return removed;
            }
        }

        public static void RemoveAll()
        {
            lock (Gate)
                Save(new Dictionary<string, string>());
        }

        private static Dictionary<string, string> Load() =>
            File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();

        private static void Save(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            // Values are written as plain JSON, unlike Xamarin.Essentials, which encrypts them
            // through the platform keychain or keystore.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }
}
