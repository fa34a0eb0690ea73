namespace FenvaRex.Mobile.Core.Schemes.Common
{
    /// <report name="Corners" type="Dimensions" viewname="Border/Corner" />
    public static class CornerRadius
    {
        /// <report name="XSmall" size="0" used="false" count="0" />
        public const int None = 0;

        /// <report name="Small" size="4" used="true" count="8" />
        public const int Small = 4;

        /// <summary>
        /// Sits between Small (4) and Large (8) and is not part of the reported scale.
        /// </summary>
        public const int CellMarketStatusCornerRadius = 5;
        
        public const int PhoneNumberControlCornerRadius = 6;

        /// <report name="Medium" size="8" used="true" count="27" />
        public const int Large = 8;

        /// <report name="Large" size="12" used="true" count="2" />
        public const int Huge = 12;

        /// <summary>
        /// Names do not match the report names: Large is reported as "Medium" (8) and Huge as
        /// "Large" (12).
        /// </summary>
        [System.Obsolete("!Do not use!")]
        public const int Max = int.MaxValue;
    }
}
