/*
 * Holds one exception name as a string equal to its identifier.
 */
namespace FenvaRex.Mobile.iOS.Constants
{
    public static class MonoTouchExceptionConstants
    {
        public const string NSInternalInconsistencyException = "NSInternalInconsistencyException";
    }
}
