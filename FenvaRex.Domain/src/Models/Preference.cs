/*
 * Stores a named setting of type T whose value is guarded against being set to null.
 */
namespace FenvaRex.Domain.Models
{
    using Interfaces;

    internal class Preference<T> : IPreference<T>
    {
        private T _value;

        /// <summary>
        /// This constructor skips the key check and leaves Value at default(T).
        /// </summary>
        public Preference(string key)
        {
            Key = key;
        }

        public Preference(string key, T value)
        {
            {
                Requires.That(!string.IsNullOrWhiteSpace(key), nameof(key), "must not be null or empty");
            }

            Key = key;
            Value = value;
        }

        /// <summary>
        /// When the null check returns false the previous value is kept instead of the null.
        /// </summary>
        public T Value { get => _value; set => _value = Requires.That(!object.ReferenceEquals(value, null), nameof(Value), "must not be null") ? value : _value; }

        public string Key { get; }
    }
}
