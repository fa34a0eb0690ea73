/*
 * Turns localized strings into lists of styled text parts. The constructor resolves connector base
 * keys through the localization provider once and keeps their plain text for the service's
 * lifetime. ReplaceText consumes the text left to right, emitting any text before a key as a plain
 * part and the key itself as a styled part. Connector replacement applies that step for each
 * connector in turn, all sharing one text-and-parts tuple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base
{
    [Obsolete("Use LocalizedFormattedTextBaseServiceV2<TParam> instead")]
    public abstract partial class LocalizedFormattedTextServiceBase<TParam> : ILocalizedFormattedTextServiceBase<TParam>
    {
        protected readonly ILocalizationProvider LocalizationProvider;
        private readonly IList<string> _textConnectors;

        protected abstract IList<string> TextPartsKeys { get; }

        protected abstract bool TryGetStyledTextFromTextPartKey(List<IStyledTextBase> styledTexts, string textPartKey, TParam param);

        protected LocalizedFormattedTextServiceBase(ILocalizationProvider localizationProvider)
        {
            LocalizationProvider = localizationProvider;
            // The virtual TextConnectorsBaseKeys is read here during base construction, so
            // overrides must not rely on fields set by a derived constructor; a null list is
            // treated as empty.
            _textConnectors = (TextConnectorsBaseKeys ?? new List<string>()).Select(baseKey => LocalizationProvider.GetText(baseKey)).Select(GetPlainText).ToList();
        }

        protected virtual IList<string> TextConnectorsBaseKeys => new List<string>();

        protected virtual LabelStyle DefaultLabelStyle => LabelStyle.Secondary;

        private static void ReplaceText(string partKey, ref (string text, List<IStyledTextBase> styledTexts) a)
        {
            // The match ignores case and only the first occurrence counts: for "{Market} at
            // {Price}" and key "{Market}", the index is 0, so no plain part is added and the text
            // left is " at {Price}".
            var indexOfKey = a.text.IndexOf(partKey, StringComparison.InvariantCultureIgnoreCase);

            if (indexOfKey == -1)
            {
                return;
            }

            if (indexOfKey != 0)
            {
                a.styledTexts.Add(BuildPlainTextPart(a.text.Substring(0, indexOfKey)));
            }

            a.styledTexts.Add(BuildStyledPart(partKey));
            a.text = a.text.Substring(indexOfKey + partKey.Length);
        }

        private void ReplaceTextByConnectors(ref (string text, List<IStyledTextBase> styledTexts) a)
        {
            foreach (var connector in ConnectorsWithLengths.OrderByDescending(pair=>pair.Value).Select(pair=>pair.Key))
            {
                ReplaceText(connector, ref a);
            }
        }
    }
}
