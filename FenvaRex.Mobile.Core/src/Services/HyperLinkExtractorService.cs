/*
 * Turns a sentence into formatted text in which chosen substrings become tappable links and the
 * rest is plain navigation-bar text. Each link's text in the full string is wrapped in the
 * separator, the string is split on that separator, and each piece is matched back to the link
 * list by exact text. Matching pieces become hyperlinks with the link's tap action, and all others
 * become plain styled text.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services;

  public class HyperLinkExtractorService : IHyperLinkExtractorService
    {
        private const string Separator = "@";

        public FormattedText GetFormattedTextWithHyperlinks(string fullText, System.Collections.Generic.List<Hyperlink> hyperlinks)
        {
            // With no links, the whole text becomes one plain fragment and the marking and
            // splitting steps are skipped.
            if (!hyperlinks.Any())
            {
                return new FormattedText(StyledTextFactory.Create(fullText, LabelStyle.NavigationBar));
            }

            var markedText = MarkLinksWithSeparatorsInText(fullText, hyperlinks);
            var splittedFragments = markedText.Split(Separator);

            System.Collections.Generic.List<StyledText<object>> result = new();
            foreach (var fragment in splittedFragments)
            {
                // Empty pieces come from a link at either end of the text or from two adjacent
                // links. For example, "terms apply" with the link "terms" becomes "@terms@ apply",
                // which splits into "", "terms" and " apply".
                if (fragment == string.Empty)
                {
                    continue;
                }

                var styledText = ProcessTextFragment(fragment, hyperlinks);
                result.Add(styledText);
            }

            IStyledTextBase[] textArray = result.ToArray();
            return new FormattedText(textArray);
        }


        /// <summary>
        /// Returns a hyperlink for the first link whose text equals the whole fragment, and plain
        /// text otherwise. A piece that only contains link text stays plain.
        /// </summary>
        private StyledText<object> ProcessTextFragment(string textFragment, System.Collections.Generic.List<Hyperlink> hyperlinks)
        {
            var fragment = textFragment;
            foreach (var hyperlink in hyperlinks)
            {
                if (fragment != hyperlink.Text)
                {
                    continue;
                }

                return CreateHyperlinkStyledText(hyperlink.Text, hyperlink.LinkTapped);
            }

            return StyledTextFactory.Create(fragment, LabelStyle.NavigationBar);
        }

        private string MarkLinksWithSeparatorsInText(string fullText, System.Collections.Generic.List<Hyperlink> hyperlinks)
        {
            var stringBuilder = new System.Text.StringBuilder(fullText);
            foreach (var hyperlink in hyperlinks)
            {
                stringBuilder.Replace(hyperlink.Text, Separator + hyperlink.Text + Separator);
            }

            return stringBuilder.ToString();
        }

        private StyledText<object> CreateHyperlinkStyledText(string link, Action linkTapped)
        {
            return StyledTextFactory.CreateHyperlink(link, LabelStyle.NavigationBarHyperlink, linkTapped);
        }
    }
