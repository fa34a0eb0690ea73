/*
 * Turns a small set of HTML markup into plain text plus tag descriptors whose indices point into
 * that text, and splits outer tags around tags nested inside them. ExtractTags pairs opening and
 * closing tags for each supported type, then shifts each recorded index left by the markup removed
 * before it. CreateGroupedTagsList works on the resulting tags, and ExtractLinkFromTag reads the
 * raw opening text kept on each tag.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Models.Html;
using FenvaRex.Mobile.Core.Services.Themes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace FenvaRex.Mobile.Core.Helpers
{
    /// <summary>
    /// Provides helper methods for extracting HTML tags and generating tag data.
    /// </summary>
    public static partial class HtmlHelper
    {
        /// <summary>
        /// Determines whether the specified text contains HTML tags.
        /// </summary>
        /// <param name="text">The text to check.</param>
        /// <returns>True if the text has HTML tags; otherwise, false.</returns>
        public static bool HasTags(string text)
        {
            // html must not be null, since ExtractTags calls Replace on it.
            return ExtractTags(text).Tags.Any();
        }

        /// <summary>
        /// Extracts HTML tags from the specified HTML text.
        /// </summary>
        /// <param name="html">The HTML text from which to extract tags.</param>
        /// <returns>An ExtractedHtml object containing the extracted HTML tags and text.</returns>
        public static ExtractedHtml ExtractTags(string html)
        {
            var tagTypes = new List<string>
            {
                "b",
                "font",
                "a",
                "p",
                "u"
            };


            var tags = new List<HtmlTag>();

            // Line breaks and paragraph ends become newlines before matching, so all indices refer
            // to this string rather than to the input.
            string face = html.Replace("<br>", "\n").Replace("</p>", "\n");

            foreach (var tagType in tagTypes)
            {
                // The non-greedy pattern pairs each opening tag with the nearest closing tag of
                // the same type. Without Singleline, a pair with a newline between its tags is not
                // matched.
                var regex =
                    new Regex(string.Format("(<{0}.*?>)(.*?)(</{0}>)", tagType));

                MatchCollection matches = regex.Matches(face);

                foreach (Match match in matches)
                {
                    Group open = match.Groups[1];
                    Group close = match.Groups[3];
                    string color = string.Empty;

                    // Tags not handled in the switch, "b" and "p", are classified as Bold.
                    var tagTypeClass = HtmlTagType.Bold;

                    switch (tagType)
                    {
                        case "font":
                            color = Regex.Match(open.Value, "color=\"(.*?)\"").Groups[1].Value;
                            tagTypeClass = HtmlTagType.Font;
                            break;
                        case "a":
                            // Links take their color from the theme, not from the markup.
                            color = ThemeRepositoryLocator.Repository["insufficientFundsLinkColor"].ToHexString(false);
                            tagTypeClass = HtmlTagType.Link;
                            break;
                        case "u":
                            tagTypeClass = HtmlTagType.Underline;
                            break;
                    }

                    var extractedTag = new HtmlTag
                    {
                        TagType = tagTypeClass,
                        Token = tagType,
                        StartIndex = open.Index,
                        Length = open.Length,
                        Raw = open.Value,
                        ClosingIndex = close.Index,
                        ClosingLength = close.Length,
                        Color = color
                    };

                    extractedTag.Add(open.Index, open.Length, true);
                    extractedTag.Add(close.Index, close.Length, false);

                    tags.Add(extractedTag);
                }
            }

            // Markers are ordered right to left, and each index and its parent's matching index
            // drop by the total length of the markers still unprocessed to its left. In
            // "<b>hi</b>" the closer at 5 drops by 3 to 2 and the opener stays at 0, which frames
            // "hi".
            var ordered = tags.SelectMany(x => x.Inner).OrderByDescending(x => x.Index).ToList();

            var used = new List<InnerHtmlTag>();

            foreach (var t in ordered)
            {
                used.Add(t);

                int textToRemove = ordered.Where(x => !used.Contains(x)).Sum(x => x.Length);

                t.Index -= textToRemove;

                if (t.IsClosing)
                {
                    // A closing marker shifts the parent's ClosingIndex and an opening marker shifts
                    // the parent's StartIndex.
                    t.Parent.ClosingIndex -= textToRemove;
                }
                else
                {
                    t.Parent.StartIndex -= textToRemove;
                }
            }

            // Every <...> sequence is removed, leaving the text the corrected indices refer to.
            return new ExtractedHtml(Regex.Replace(face, "<.*?>", string.Empty), tags);
        }

        /// <summary>
        /// Creates a grouped list of HTML tags.
        /// </summary>
        /// <param name="extractedHtmlTags">The collection of extracted HTML tags.</param>
        /// <returns>An IEnumerable of HtmlTag objects.</returns>
        public static IEnumerable<HtmlTag> CreateGroupedTagsList(IEnumerable<HtmlTag> extractedHtmlTags)
        {
            var inList = new List<HtmlTag>();

            // Tags are processed by start position, so the contained spans found below also come
            // in start order.
            var orderedTagList = extractedHtmlTags.OrderBy(x => x.StartIndex).ToList();

            foreach (var tag in orderedTagList.ToList())
            {
                // Collects the spans of other tags lying wholly inside this tag's span, including
                // tags with an identical span.
                var duplicatedOpeningTags = orderedTagList.Where(t =>
                        (object)t != (object)tag && t.StartIndex >= tag.StartIndex && t.ClosingIndex <= tag.ClosingIndex)
                    .Select(x => (x.StartIndex, x.ClosingIndex))
                    .ToList();

                // The outer tag is split into copies: one from its start to the first contained
                // tag if those differ, one per contained span, and one from the last contained
                // tag's end. For bold 0–10 around a link 3–6, the copies get indices (0, 3), (4,
                // 6) and opening 6, and the link is added on its own pass.
                if (duplicatedOpeningTags.Any())
                {
                    int start = duplicatedOpeningTags.First().StartIndex;

                    bool needsAdditionalTagAtBeginning = start != tag.StartIndex;
                    if (needsAdditionalTagAtBeginning)
                    {
                        var firstTag = tag.Copy(closingIndex: start);
                        inList.Add(firstTag);
                    }

                    foreach (var duplicatedOpeningTag in duplicatedOpeningTags)
                    {
                        int start1 = duplicatedOpeningTag.StartIndex;
                        int end = duplicatedOpeningTag.ClosingIndex;

                        var middleTags = tag.Copy(openingIndex: start1 + (needsAdditionalTagAtBeginning ? 1 : 0),
                            closingIndex: end);
                        inList.Add(middleTags);
                    }

                    int end2 = duplicatedOpeningTags.Last().ClosingIndex;

                    var finishTag = tag.Copy(openingIndex: end2);
                    inList.Add(finishTag);
                }
                else
                {
                    inList.Add(tag);
                }
            }

            return inList;
        }

        /// <summary>
        /// Extracts a link from an HTML tag.
        /// </summary>
        /// <param name="tag">The HTML tag to extract the link from.</param>
        /// <returns>The extracted link.</returns>
        public static string ExtractLinkFromTag(HtmlTag tag)
        {
            // Non-link tags give an empty string. A link tag gives the first group of the first
            // match in its raw opening text, or null when nothing matches.
            if (tag.TagType != HtmlTagType.Link)
            {
                return string.Empty;
            }

            Match rawLinkMatch = HtmlConstants.RawLinkTagRegex().Matches(tag.Raw).FirstOrDefault();

            return rawLinkMatch?.Groups[1].Value;
        }
    }
}
