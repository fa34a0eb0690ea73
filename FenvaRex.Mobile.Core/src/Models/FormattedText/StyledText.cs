/*
 * A text piece whose content is its changeable Text. Empty text has no content. Whitespace-only
 * text has content but is not visible, which lets FormattedText drop repeated whitespace and leave
 * it out of the font aggregates.
 */
using System;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.Models.FormattedText;

public class StyledText<TState>(string text, LabelStyle style, TState? state = default, Action? textTapped = null)
    : StyledTextBase<TState>(style, state, textTapped), IStyledText
{
    public string Text { get; private set; } = text;
    /// <summary>
    /// Example: " " is whitespace, while "" and null are not, because they have no content at all.
    /// </summary>
    public bool IsWhiteSpace => Text.IsNullOrEmpty()==false && Text.IsNullOrWhiteSpace();
    public override bool IsContentVisible => HasContent && !IsWhiteSpace;
    public override string Content => Text;
    public override bool HasContent => !Text.IsNullOrEmpty();

    public override void UpdateText(string newText)
    {
        Text = newText;
    }
}
