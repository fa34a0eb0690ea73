/*
 * Adds IsOneOf, true when a value equals any listed value; an empty list gives false.
 */
namespace FenvaRex.Domain.Extensions
{
    using System.Linq;

    public static class EnumExtensions
    {
        public static bool IsOneOf<T>(this T value, params T[] values) where T : struct => values.Contains(value);
    }
}
