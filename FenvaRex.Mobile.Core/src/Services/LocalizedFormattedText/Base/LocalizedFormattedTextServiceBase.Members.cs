using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base
{
    /// <summary>
    /// The text-part helpers: a resource text is cut at its placeholders (in the order the text has them), each
    /// placeholder is styled by the subclass, and the text between them is cut again at the connectors.
    /// </summary>
    public abstract partial class LocalizedFormattedTextServiceBase<TParam>
    {
        private static readonly Regex MarkupTags = new Regex("<[^>]+>", RegexOptions.Compiled);

        /// <summary>
        /// The style of a connector's part; by default the plain text's.
        /// </summary>
        protected virtual LabelStyle ConnectorLabelStyle => DefaultLabelStyle;

        private IEnumerable<KeyValuePair<string, int>> ConnectorsWithLengths =>
            _textConnectors.Where(connector => !string.IsNullOrEmpty(connector)).Distinct()
                .Select(connector => new KeyValuePair<string, int>(connector, connector.Length));

        public IList<IStyledTextBase> GetStyledTextsOfResourceText(string text, TParam param)
        {
            var parts = (text: GetPlainText(text), styledTexts: new List<IStyledTextBase>());
            for (var key = NextTextPartKey(parts.text); key != null; key = NextTextPartKey(parts.text))
            {
                ReplaceText(key, ref parts);
            }

            AddRest(ref parts);

            var styledTexts = new List<IStyledTextBase>();
            foreach (var part in parts.styledTexts)
            {
                if (part.State is string textPartKey)
                {
                    TryGetStyledTextFromTextPartKey(styledTexts, textPartKey, param);
                }
                else
                {
                    AddPlainTextWithConnectors(styledTexts, part.Content);
                }
            }

            return styledTexts;
        }

        /// <summary>
        /// The text without its markup; null reads as empty.
        /// </summary>
        protected static string GetPlainText(string text) => MarkupTags.Replace(text ?? string.Empty, string.Empty);

        private string NextTextPartKey(string text) =>
            TextPartsKeys.Select(key => (key, index: text.IndexOf(key, System.StringComparison.InvariantCultureIgnoreCase)))
                .Where(found => found.index >= 0).OrderBy(found => found.index).Select(found => found.key).FirstOrDefault();

        private void AddPlainTextWithConnectors(List<IStyledTextBase> styledTexts, string plainText)
        {
            var parts = (text: plainText, styledTexts: new List<IStyledTextBase>());
            ReplaceTextByConnectors(ref parts);
            AddRest(ref parts);
            styledTexts.AddRange(parts.styledTexts.Select(part =>
                StyledTextFactory.Create(part.Content, part.State is string ? ConnectorLabelStyle : DefaultLabelStyle)));
        }

        private static void AddRest(ref (string text, List<IStyledTextBase> styledTexts) a)
        {
            if (a.text.Length > 0)
            {
                a.styledTexts.Add(BuildPlainTextPart(a.text));
                a.text = string.Empty;
            }
        }

        /// <summary>
        /// A part of the text as it stands, with no key.
        /// </summary>
        private static IStyledTextBase BuildPlainTextPart(string text) => new StyledText<string>(text, LabelStyle.Default);

        /// <summary>
        /// A placeholder's or connector's part: its key is its state, for the part to be styled after the cut.
        /// </summary>
        private static IStyledTextBase BuildStyledPart(string partKey) => new StyledText<string>(partKey, LabelStyle.Default, partKey);
    }
}
