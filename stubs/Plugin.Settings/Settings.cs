// Stand-in for Plugin.Settings: values kept in a JSON file under the user's data folder.
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// Plugin.Settings's ISettings also has typed overloads and an optional file name argument.
    /// Here every value is a string.
    /// </summary>
    public interface ISettings
    {
        bool AddOrUpdateValue(string key, string value);
        string GetValueOrDefault(string key, string defaultValue);
        bool Contains(string key);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();

        private sealed class FileSettings : ISettings
        {
            private static readonly string FilePath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FenvaRex", "settings.json");

            public bool AddOrUpdateValue(string key, string value)
            {
                lock (this)
                {
                    var values = Read();
                    values[key] = value;
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
                    return true;
                }
            }

            public string GetValueOrDefault(string key, string defaultValue)
            {
                lock (this)
                    return Read().TryGetValue(key, out var value) ? value : defaultValue;
            }

            public bool Contains(string key)
            {
                lock (this)
                    return Read().ContainsKey(key);
            }

            private static Dictionary<string, string> Read() => File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new()
                : new Dictionary<string, string>();
        }
    }
}
