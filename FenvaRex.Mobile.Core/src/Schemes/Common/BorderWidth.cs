namespace FenvaRex.Mobile.Core.Schemes.Common
{
    /// <report name="Widths" type="Dimensions" viewname="Border/BorderWidth" />
    public static class BorderWidth
    {
        /// <report size="0" used="false" count="0" />
        public const int None = 0;

        /// <report size="1" used="true" count="3" />
        public const int Small = 1;
        
        /// <summary>
        /// Equal to Small, but kept separate so accordion dividers can change on their own.
        /// </summary>
        public const int AccordionDivider = 1;
    }
}
