/*
 * Holds one integer tag value, 9999, under the name Unconcealable.
 */
namespace FenvaRex.Mobile.iOS.Constants
{
    public static class Tags
    {
        public const int Unconcealable = 9999;
    }
}
