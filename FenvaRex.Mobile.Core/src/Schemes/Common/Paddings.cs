/*
 * Padding sizes; three of them reuse Margin constants, so Tiny is Margin.Small, which is 8, and
 * Unspecified is int.MinValue, and each follows any change to its Margin source.
 */
namespace FenvaRex.Mobile.Core.Schemes.Common
{
    public static class Paddings
    {
        public const int SandardSegmentedControlTextPadding = 16;

        public const int SlimSegmentedControlTextPadding = 13;

        public const int None = Margin.None;

        public const int Tiny = Margin.Small;

        public const int Unspecified = Margin.Unspecified;
    }
}
