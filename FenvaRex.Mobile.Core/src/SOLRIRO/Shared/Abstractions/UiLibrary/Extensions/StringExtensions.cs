using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;

namespace SOLRIRO.Shared.Abstractions.UiLibrary.Extensions;

/// <summary>
/// Provides with <see cref="string"/> extension methods.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// Converts string to the <see cref="FormattedText"/>.
    /// </summary>
    /// <param name="value">String value to be converted.</param>
    /// <param name="labelStyle">Applies particular style on the formatted text.</param>
    /// <returns><see cref="FormattedText"/> Instance of formatted.</returns>
    public static FormattedText ToFormattedText(this string value, LabelStyle labelStyle)
    {
        // Wraps the string as a single styled part with a null state.
        return new FormattedText(new IStyledTextBase[] { StyledTextFactory.Create(value, labelStyle) });
    }

    /// <summary>
    /// Converts string to the <see cref="FormattedText"/>.
    /// </summary>
    /// <param name="value">String value to be converted.</param>
    /// <param name="labelStyle">Applies particular style on the formatted text.</param>
    /// <param name="state">Additional state or payload that should be associated with this formatted text.</param>
    /// <typeparam name="TState">Type of the payload that will be applied into formatted text.</typeparam>
    /// <returns><see cref="FormattedText"/> Instance of formatted.</returns>
    public static FormattedText ToFormattedText<TState>(this string value, LabelStyle labelStyle, TState? state)
    {
        // Same single-part result, carrying the given state into the styled text.
        return new FormattedText(new IStyledTextBase[] { StyledTextFactory.Create(value, labelStyle, state) });
    }
}
