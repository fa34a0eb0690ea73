/*
 * Returns its params arguments as an array, e.g. Enclose(1, 2) gives { 1, 2 }.
 */
namespace FenvaRex.Mobile.Core.Utilities
{
    public static class ArrayUtils
    {
        #region Helpers

        public static T[] Enclose<T>(params T[] source)
        {
            return source;
        }

        #endregion Helpers
    }
}
