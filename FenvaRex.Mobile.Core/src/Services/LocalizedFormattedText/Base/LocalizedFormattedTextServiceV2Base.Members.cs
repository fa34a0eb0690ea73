/*
 * Cuts a template at its brace placeholders, keeping the text between them as default-styled parts
 * and putting in each placeholder's place the parts the subclass builds for its key, restyled when
 * the placeholder names a known style.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base
{
    /// <summary>
    /// A template's placeholders stand in braces, "{Key}", or with a style of their own, "{Key:style:StyleName}"; the
    /// subclass gives each key its parts, and the text between them keeps the default style.
    /// </summary>
    public abstract partial class LocalizedFormattedTextServiceV2Base<TParam>
    {
        private static readonly Regex Placeholder =
            new Regex(@"\{(?<key>[^{}:]+)(" + Regex.Escape(StyleStartBoundary) + @"(?<style>[^{}]+))?\}", RegexOptions.Compiled);

        /// <summary>
        /// Walks the matches left to right, with position marking the end of the last one; for "Buy
        /// {Qty} now" it yields "Buy ", the Qty parts, then " now", and a null text gives an empty
        /// list.
        /// </summary>
        public IList<IStyledTextBase> GetStyledTextsOfResourceText(string text, TParam param)
        {
            text ??= string.Empty;
            var styledTexts = new List<IStyledTextBase>();
            var position = 0;
            foreach (Match match in Placeholder.Matches(text))
            {
                AddPlainText(styledTexts, text.Substring(position, match.Index - position));
                var partTexts = new List<IStyledTextBase>();
                // A style is applied only when the subclass succeeded, the placeholder names a
                // style and Styles knows that name; an unknown name leaves the parts as the
                // subclass built them.
                if (TryGetStyledTextFromTextPartKey(partTexts, match.Groups["key"].Value, param)
                    && match.Groups["style"].Success && Styles.TryGetValue(match.Groups["style"].Value, out var style))
                {
                    partTexts.ForEach(part => part.UpdateLabelStyle(style));
                }

                // The placeholder's own text never reaches the result, only what the subclass put
                // into partTexts, so a key it cannot fill leaves nothing behind.
                styledTexts.AddRange(partTexts);
                position = match.Index + match.Length;
            }

            AddPlainText(styledTexts, text.Substring(position));
            return styledTexts;
        }

        private void AddPlainText(List<IStyledTextBase> styledTexts, string text)
        {
            if (text.Length > 0)
            {
                styledTexts.Add(StyledTextFactory.Create(text, DefaultLabelStyle));
            }
        }
    }
}
