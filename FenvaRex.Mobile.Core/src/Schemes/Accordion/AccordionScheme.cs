/*
 * Default styling for an accordion row: fonts, font sizes and colour keys for the title and
 * subtitle, plus background, divider, row height and border height. The colour properties hold
 * resource key names, not colour values.
 */
namespace FenvaRex.Mobile.Core.Schemes.Accordion
{
    public class AccordionScheme
    {
        public string TitleFont { get; set; } = "Dormetix-Regular";

        /// <summary>
        /// Separate keys let the title change colour between the active and inactive states.
        /// </summary>
        public string ActiveTitleColorKey { get; set; } = "accordionActiveTitleColor";

        public string InactiveTitleColorKey { get; set; } = "accordionInactiveTitleColor";

        public int TitleFontSize { get; set; } = 16;

        public string SubtitleFont { get; set; } = "Dormetix-Regular";

        public string SubtitleColorKey { get; set; } = "accordionSubtitleColor";

        public int SubtitleFontSize { get; set; } = 13;

        public string BackgroundColorKey { get; set; } = "clearColor";

        public string DividerColorKey { get; set; } = "accordionDividerColor";

        public int Height { get; set; } = 50;

        public int BorderHeight { get; set; } = 1;
    }
}
