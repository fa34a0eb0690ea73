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
    }
}
