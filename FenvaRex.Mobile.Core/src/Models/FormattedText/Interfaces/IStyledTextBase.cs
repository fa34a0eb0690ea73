/*
 * Declares the shared contract for styled text pieces: a tap action, label style and scheme,
 * content and its visibility, per-property styling and a state object. It also declares a generic
 * variant with typed state.
 */
using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.Labels;

using System;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;

public interface IStyledTextBase
{
    Action? OnTextTapped { get; }

    LabelStyle Style { get; }

    LabelScheme Scheme { get; }

    bool HasContent { get; }

    bool IsContentVisible { get; }

    string Content { get; }

    object State { get; }

    void SetStyledProperty<T>(StyledProperty property, T value);

    T GetStyledProperty<T>(StyledProperty property);

    /// <summary>
    /// Properties travel as pairs whose values are typed as object, and the setter takes the same
    /// pair list type that the getter returns.
    /// </summary>
    IList<(StyledProperty property, object value)> GetStyledProperties();

    void SetStyledProperties(IList<(StyledProperty property, object value)> properties);

    void UpdateState(object state);

    void UpdateLabelStyle(LabelStyle labelStyle);

    void UpdateText(string newText);
}

/// <summary>
/// Because TState is marked out, the typed variant is covariant, and the new State hides the base's
/// untyped object State.
/// </summary>
public interface IStyledTextBase<out TState> : IStyledTextBase
{
    new TState State { get; }
}
