using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;
namespace FenvaRex.Mobile.Core.Factories.Other;

/// <summary>
/// Factory for creating styled texts that will be used as UI labels components.
/// </summary>
public static class StyledTextFactory
{
    /// <summary>
    /// Creates text that represents <see cref="NonBreakingSpace"/>.
    /// </summary>
    public static StyledText<object> NonBreakingSpace => new("\u00A0", LabelStyle.Default);

    /// <summary>
    /// Creates empty text with default style.
    /// </summary>
    public static StyledText<object> EmptySpace => new(string.Empty, LabelStyle.Default);

    /// <summary>
    /// Creates space represented text with default style.
    /// </summary>
    public static StyledText<object> Space => new(" ", LabelStyle.Default);

    /// <summary>
    /// Creates styled text by applying particular style and additional payload.
    /// </summary>
    /// <param name="text">The text itself.</param>
    /// <param name="style">Style that should be applied on this text.</param>
    /// <param name="state">Additional state for this text.</param>
    /// <typeparam name="TState">Type of the <see cref="state"/>.</typeparam>
    /// <returns>Configured styled text based on the parameters.</returns>
    public static StyledText<TState> Create<TState>(string text, LabelStyle style, TState state)
    {
        // The state is stored as given, so a null state is allowed when TState is a reference
        // type.
        return new StyledText<TState>(text, style, state);
    }

    /// <summary>
    /// Creates styled text by applying particular style.
    /// </summary>
    /// <param name="text">The text itself.</param>
    /// <param name="style">Style that should be applied on this text.</param>
    /// <returns>Configured styled text based on the parameters.</returns>
    public static StyledText<object> Create(string text, LabelStyle style)
    {
        // The state is always null, so consumers of the object-typed state must handle a missing
        // payload.
        return new StyledText<object>(text, style, null);
    }

    /// <summary>
    /// Creates styled text functionality by applying particular style.
    /// </summary>
    /// <param name="text">The text itself.</param>
    /// <param name="style">Style that should be applied on this text.</param>
    /// <param name="onLinkTapped">Action that represents clicking on the hyperlink text.</param>
    /// <returns>Configured styled text based on the parameters.</returns>
    public static StyledText<object> CreateHyperlink(string text, LabelStyle style, Action onLinkTapped)
    {
        // Same null state as plain text; only the tap action marks this text as a hyperlink.
        return new StyledText<object>(text, style, null, onLinkTapped);
    }
}
