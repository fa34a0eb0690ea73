/*
 * Turns an HTML fragment into plain text for binding: each of the three break-tag spellings
 * becomes a newline, then HTML entities are decoded.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters
{
    public class DecodeHtmlStringToStringConverter : MvxValueConverter<string, string>
    {
        #region Constants

        private const string NewLine = "\n";

        #endregion

        /// <summary>
        /// Null stays null. Tags are replaced before decoding, so an encoded &amp;lt;br&amp;gt;
        /// ends up as literal text rather than a newline.
        /// </summary>
        protected override string Convert(string value) =>
            value == null ? null : System.Net.WebUtility.HtmlDecode(value.Replace("<br>", NewLine).Replace("<br/>", NewLine).Replace("<br />", NewLine));
    }
}
