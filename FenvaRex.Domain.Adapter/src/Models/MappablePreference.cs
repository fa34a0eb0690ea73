using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Models
{
    /// <summary>
    /// A preference read from or sent to the preferences endpoint.
    /// </summary>
    public class MappablePreference<T> : IPreference<T>
    {
        public MappablePreference(string key, T value)
        {
            Key = key;
            Value = value;
        }

        public T Value { get; }

        public string Key { get; }
    }
}
