/*
 * Base for styled pieces. It holds the label style, a state of type TState, an optional tap action
 * and a bag of extra styled properties keyed by StyledProperty. The scheme is looked up from the
 * current Style on each access, so UpdateLabelStyle changes it at once. GetStyledProperties and
 * SetStyledProperties copy that bag between pieces, as FormattedText.CopyStyledProperties does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Labels;

namespace FenvaRex.Mobile.Core.Models.FormattedText;

public abstract class StyledTextBase<TState>(
    LabelStyle style,
    TState? state = default,
    Action? textTapped = null)
    : IStyledTextBase<TState>
{
    private readonly IDictionary<StyledProperty, object?> _styledProperties =
        new Dictionary<StyledProperty, object?>();

    public Action? OnTextTapped { get; private set; } = textTapped;

    public LabelStyle Style { get; private set; } = style;
    public LabelScheme Scheme => Schemes.Schemes.Label[Style];

    public TState? State { get; private set; } = state;
    object? IStyledTextBase.State => State;

    public void SetStyledProperty<T>(StyledProperty property, T value) => _styledProperties[property] = value;

    /// <summary>
    /// A missing key, or a stored value of another type, gives default(T) instead of throwing.
    /// </summary>
    public T GetStyledProperty<T>(StyledProperty property) =>
        !_styledProperties.ContainsKey(property)
            ? default!
            : _styledProperties[property] is T value
                ? value
                : default!;

    public IList<(StyledProperty, object?)> GetStyledProperties() => _styledProperties
        .Select(kvp => (kvp.Key, kvp.Value)).ToList();

    public void SetStyledProperties(IList<(StyledProperty, object?)> properties)
    {
        foreach (var (key, value) in properties)
        {
            // Merges: matching keys are overwritten and other existing entries are kept.
            _styledProperties[key] = value;
        }
    }

    /// <summary>
    /// The object is cast to TState, so a state of another type throws.
    /// </summary>
    public void UpdateState(object? state) => State = (TState?) state;

    public void UpdateLabelStyle(LabelStyle labelStyle) => Style = labelStyle;
    
    public abstract bool IsContentVisible { get; }
    public abstract string Content { get; }
    public abstract bool HasContent { get; }

    public abstract void UpdateText(string newText);
}
