namespace FenvaRex.Mobile.Core.Schemes.Common
{
    /// <report name="Margins &amp; Paddings" type="Dimensions" viewname="Padding/Padding" />
    public static class Margin
    {
        /// <summary>
        /// int.MinValue is a sentinel for "not set", so it must be checked before it is used as a
        /// real margin.
        /// </summary>
        public const int Unspecified = int.MinValue;

        /// <report name="ZXSmall" size="0" used="true" count="30" />
        public const int None = 0;

        public const int Micro = 2;
        /// <summary>
        /// Negative values pull a view towards its neighbour by the same amount as the positive
        /// step, e.g. -2 and -4.
        /// </summary>
        public const int MicroInverted = -Micro;

        /// <report name="XSmall" size="4" used="true" count="48" />
        public const int Tiny = 4;
        public const int TinyInverted = -Tiny;
        public const int TinyPlus = 6;

        /// <report name="Small" size="8" used="true" count="27" />
        public const int Small = 8;

        /// <summary>
        /// SmallMedium (10) and SmallPlus (12) sit between Small (8) and Default (16), off the
        /// reported scale.
        /// </summary>
        public const int SmallMedium = 10;
        public const int SmallPlus = 12;

        /// <report name="Medium" size="16" used="true" count="68" />
        public const int Default = 16;

        /// <summary>
        /// Medium is 24 here, above Default (16); the names do not follow the report's "Medium"
        /// (16).
        /// </summary>
        public const int DefaultPlus = 20;
        public const int Medium = 24;

        /// <report name="MLarge" size="32" used="true" count="22" />
        public const int Large = 32;
        public const int LargePlus = 36;

        /// <report name="Large" size="40" used="true" count="21" />
        public const int XLarge = 40;

        /// <summary>
        /// 45 breaks the steps of 8 used by the reported sizes.
        /// </summary>
        public const int XXLarge = 45;

        public const int XXXLarge = 50;
    }
}
