/*
 * Turns price decimals into formatted text made of a main part and a superscript part.
 * GetStyledTextsWithSuperscript builds the two styled pieces, GetFormattedTextWithSuperscript
 * wraps them in a FormattedText, and GetFormattedPrice adds a placeholder for missing prices and
 * carries styled properties over from the previous texts. Values that are not price decimals give
 * null or an empty list. The overloads without a state forward with an object? state.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FormattedDecimal = FenvaRex.Domain.Models.FormattedDecimal;
using PriceFormattedDecimal = FenvaRex.Domain.Models.PriceFormattedDecimal;
using SOLRIRO.Shared.Abstractions.UiLibrary.Extensions;

namespace FenvaRex.Mobile.Core.Extensions;

public static class IFormattedDecimalExtensions
{
    public static FormattedText? GetFormattedTextWithSuperscript<TState>(
        this IFormattedDecimal? value,
        LabelStyle labelStyle,
        LabelStyle? superscriptLabelStyle = null,
        TState? state = default)
    {
        // Only price values have a superscript part, so any other value, null included, gives null
        // rather than an empty text.
        if (value is not IPriceFormattedDecimal _)
        {
            return null;
        }

        return new FormattedText(GetStyledTextsWithSuperscript(value, labelStyle, superscriptLabelStyle, state).ToArray());
    }

    public static IStyledTextBase CreateSuperscriptText(this IFormattedDecimal? value, LabelStyle labelStyle,
        PriceState state)
    {
        // Passing null means the superscript style is derived from labelStyle by name, falling
        // back to labelStyle itself.
        var superscriptStyle = labelStyle.FindSuperscriptStyleIfNeeded(null);

        // Precondition: value must be an IPriceFormattedDecimal, because the result of the cast is
        // dereferenced without a check.
        return StyledTextFactory.Create((value as IPriceFormattedDecimal)!.FormattedSuperscriptValue, superscriptStyle, state);
    }

    public static FormattedText? GetFormattedTextWithSuperscript(
        this IFormattedDecimal? value,
        LabelStyle labelStyle,
        LabelStyle? superscriptLabelStyle = null) =>
        GetFormattedTextWithSuperscript<object?>(value, labelStyle, superscriptLabelStyle);

    public static List<IStyledTextBase> GetStyledTextsWithSuperscript<TState>(
        this IFormattedDecimal? value,
        LabelStyle labelStyle,
        LabelStyle? superscriptLabelStyle = null,
        TState? state = default)
    {
        if (value is not IPriceFormattedDecimal price)
        {
            return [];
        }

        // Resolved first so that superscriptLabelStyle.Value below always has a value.
        superscriptLabelStyle = labelStyle.FindSuperscriptStyleIfNeeded(superscriptLabelStyle);

        // The order is main value first and superscript second, and CopyStyledProperties matches
        // pieces by this position.
        return
        [
            StyledTextFactory.Create(price.FormattedValue, labelStyle, state),
            StyledTextFactory.Create(price.FormattedSuperscriptValue, superscriptLabelStyle.Value, state)
        ];
    }

    public static FormattedText? GetFormattedPrice<T>(this IFormattedDecimal? price, T? state, LabelStyle style,
        IReadOnlyList<IStyledTextBase>? oldStyledTexts, string awaitingDataText)
    {
        // Null, or either Empty value, shows awaitingDataText in the given style instead of a
        // price.
        if (price == null || price == FormattedDecimal.Empty || price == PriceFormattedDecimal.Empty)
        {
            return awaitingDataText.ToFormattedText(style, state);
        }

        var formattedText = price.GetFormattedTextWithSuperscript(style, state: state);

        // Styled properties are reapplied only when the piece counts match. A value that is not a
        // price gives null here, and the copy is skipped.
        formattedText?.CopyStyledProperties(oldStyledTexts);

        return formattedText;
    }

    public static List<IStyledTextBase> GetStyledTextsWithSuperscript(this IFormattedDecimal? value,
        LabelStyle labelStyle,
        LabelStyle? superscriptLabelStyle = null) => value.GetStyledTextsWithSuperscript<object?>(labelStyle, superscriptLabelStyle);
}
