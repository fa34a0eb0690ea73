/*
 * Markup string constants and regex patterns for bold, font, underline, paragraph, line-break and
 * link tags, plus a source-generated regex that extracts href values from raw link markup.
 */
using System.Text.RegularExpressions;


namespace FenvaRex.Mobile.Core.Constants
{
    public static partial class HtmlConstants
    {
        #region Members

        public const string StartBoldTag = "<b>";
        public const string EndBoldTag = "</b>";

        public const string EndFontTag = "</font>";
        /// <summary>
        /// The {0} placeholder takes the colour value through string.Format.
        /// </summary>
        public const string StartFontTag = "<font color=\"{0}\">";

        public const string BTag = "b";
        public const string FontTag = "font";
        /// <summary>
        /// Format string for a tag name, e.g. with "b" it becomes (&lt;b.*?&gt;)(.*?)(&lt;/b&gt;),
        /// whose three groups lazily capture the opening tag, the inner text and the closing tag.
        /// </summary>
        public const string RegexFormat = "(<{0}.*?>)(.*?)(</{0}>)"; //Html TAG regex
        /// <summary>
        /// Group 1 captures the quoted colour value.
        /// </summary>
        public const string ColorRegex = "color=\"(.*?)\"";
        public const string AllTagsRegex = @"<.*?>";
        public const string NewLineTag = "<br>";

        /// <summary>
        /// Same pattern as AllTagsRegex, so it also matches closing tags because .*? accepts the
        /// slash.
        /// </summary>
        public const string OpenTagRegex = @"<.*?>";
        public const string CloseTagRegex = @"</.*?>";

        public const string LinkTag = "a";

        public const string ParagraphTag = "p";
        public const string ParagraphCloseTag = "</p>";

        public const string UnderlineTag = "u";
        public const string StartUnderlineTag = "<u>";
        public const string EndUnderlineTag = "</u>";

        #endregion

        /// <summary>
        /// Group 1 holds the href value whether it is in single or double quotes or unquoted up to
        /// whitespace or '&gt;'; matching ignores case.
        /// </summary>
        [GeneratedRegex("href\\s*=\\s*(?:[\"\"'](?<1>[^\"\"']*)[\"\"']|(?<1>[^>\\s]+))", RegexOptions.IgnoreCase)]
        public static partial Regex RawLinkTagRegex();
    }
}
