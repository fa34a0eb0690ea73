using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Shared.Libs.ExtensionMethods
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Returns the value, or throws <see cref="ArgumentNullException"/> naming the parameter when it is null.
        /// </summary>
        public static T ThrowIfNull<T>(this T value, string name) where T : class =>
            value.NotNull(name);
    }
}
