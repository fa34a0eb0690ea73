/*
 * An image piece in formatted text. Its content is one zero-width non-joiner character, so it
 * takes up one text position. It is visible whenever it has an image name, and it ignores text
 * updates.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Labels;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.Models.FormattedText;

public class StyledImage<TState>(string imageName, LabelStyle style, TState? state = default) 
    : StyledTextBase<TState>(style, state), IStyledImage
{
    private const char ImageTextPlaceholder = '\u200C';
    public string ImageName { get; } = imageName;

    public override bool IsContentVisible => HasContent;
    public override string Content => ImageTextPlaceholder.ToString();
    public override bool HasContent => !ImageName.IsNullOrEmpty();

    public override void UpdateText(string newText) { /* ignored */ }
}
