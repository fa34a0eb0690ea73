/*
 * Declares the static CGRectUtil class in the iOS utilities namespace, with no members.
 */
namespace FenvaRex.Mobile.iOS.Utilities
{
    public static class CGRectUtil
    {
    }
}
