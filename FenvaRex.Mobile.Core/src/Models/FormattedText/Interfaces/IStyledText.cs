/*
 * Extends the shared styled text contract with Text and a whitespace flag.
 */
namespace FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;

public interface IStyledText : IStyledTextBase
{
    string Text { get; }

    bool IsWhiteSpace { get; }
}
