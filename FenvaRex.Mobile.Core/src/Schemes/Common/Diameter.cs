namespace FenvaRex.Mobile.Core.Schemes.Common
{
    /// <report name="Diameters" type="Dimensions" viewname="Diameter" />
    public static class Diameter
    {
        /// <report size="16" used="true" count="1" />
        public const int Badge = 16;
    }
}
