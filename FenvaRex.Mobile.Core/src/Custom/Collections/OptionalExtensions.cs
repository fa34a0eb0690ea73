namespace FenvaRex.Mobile.Core.Custom.Collections
{
    /// <summary>
    /// A nullable value read as an optional: the action runs only when a value is present.
    /// </summary>
    public static class OptionalExtensions
    {
        public static T? AsOptional<T>(this T? value) where T : struct => value;

        public static void IfPresent<T>(this T? value, Action<T> action) where T : struct
        {
            if (value.HasValue)
            {
                action(value.Value);
            }
        }

        /// <summary>
        /// A reference read as an optional: none when null.
        /// </summary>
        public static void IfSome<T>(this T value, Action<T> action) where T : class
        {
            if (value != null)
            {
                action(value);
            }
        }

        public static bool IfSome<T>(this T value, out T some) where T : class
        {
            some = value;
            return value != null;
        }

        /// <summary>
        /// The key's value as an optional: none for a missing (or null) key.
        /// </summary>
        public static TValue TryGetValue<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key) where TValue : class =>
            key != null && dictionary.TryGetValue(key, out var value) ? value : null;
    }
}
