/*
 * Holds an ordered list of styled pieces, text or image, plus font facts gathered over the visible
 * ones. The constructors and UpdateLabelStyle pass pieces to UpdateProperties, which folds each
 * one into CommonFont, CommonFontSize, MaxFontSize, BoldestFont and HasSuperscript.
 * ClearCommonProperties resets these before a recompute. An empty string or 0 means the value is
 * not set yet, and null means the pieces differ.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Fonts;

namespace FenvaRex.Mobile.Core.Models.FormattedText;

public partial class FormattedText
{
    private static readonly FontComparer FontComparer = new();

    protected readonly IList<IStyledTextBase> _styledTexts = new List<IStyledTextBase>();

    public FormattedText(string text, LabelStyle style)
    {
        _styledTexts.Add(StyledTextFactory.Create(text, style));
        // Unlike the params constructor, this adds the piece without the content checks.
        UpdateAllProperties();
    }

    public FormattedText(params IStyledTextBase?[] texts)
    {
        foreach (var text in texts)
        {
            // Skips pieces without content, and a hidden piece that follows another hidden one, so
            // a run of whitespace pieces collapses into one.
            if (text is not { HasContent: true } || IsNotVisibleContentRepeated(text!))
            {
                continue;
            }

            _styledTexts.Add(text!);
            UpdateProperties(text!);
        }
    }

    public string? BoldestFont { get; private set; }
    public string? CommonFont { get; private set; } = string.Empty;
    public int? CommonFontSize { get; private set; } = 0;
    public int MaxFontSize { get; private set; }
    public bool HasSuperscript { get; private set; }

    /// <summary>
    /// Exposes the live list, not a copy; the cast works because List implements IReadOnlyList.
    /// </summary>
    public IReadOnlyList<IStyledTextBase> StyledTexts => (_styledTexts as IReadOnlyList<IStyledTextBase>)!;
    public string FullText => string.Join(null, _styledTexts.Select(s => s.Content));

    public void CopyStyledProperties(IReadOnlyList<IStyledTextBase>? styledTexts)
    {
        // Pieces are matched by position, so the copy happens only when the counts are equal. A
        // null list never matches and is ignored.
        if (styledTexts?.Count != _styledTexts.Count)
        {
            return;
        }

        for (var i = 0; i < styledTexts.Count; i++)
        {
            _styledTexts[i].SetStyledProperties(styledTexts[i].GetStyledProperties());
        }
    }

    public void UpdateAllStates(object? state)
    {
        for (var i = 0; i < _styledTexts.Count; i++)
        {
            _styledTexts[i].UpdateState(state);
        }
    }

    public void UpdateLabelStyle(LabelStyle labelStyle)
    {
        // Clears first, otherwise fonts from the old style would still be folded into the
        // aggregates.
        ClearCommonProperties();
        for (var i = 0; i < _styledTexts.Count; i++)
        {
            var styledText = _styledTexts[i];
            styledText.UpdateLabelStyle(labelStyle);
            UpdateProperties(styledText);
        }
    }

    protected void UpdateAllProperties()
    {
        for (var i = 0; i < _styledTexts.Count; i++)
        {
            UpdateProperties(_styledTexts[i]);
        }
    }

    protected void UpdateProperties(IStyledTextBase styledTextBase)
    {
        // Images and invisible pieces, such as whitespace, leave the font aggregates unchanged.
        if (styledTextBase is IStyledImage || !styledTextBase.IsContentVisible)
        {
            return;
        }

        if (!HasSuperscript)
        {
            HasSuperscript = styledTextBase.Scheme.IsSuperscript;
        }

        var scheme = styledTextBase.Scheme;

        // Example with fonts A, A, B: the first piece sets A, the second keeps it, and B makes it
        // null. Null then sticks, because the empty-string check no longer matches.
        if (CommonFont == string.Empty)
        {
            CommonFont = scheme.Font;
        }

        if (CommonFont != null && CommonFont != scheme.Font)
        {
            CommonFont = null;
        }

        if (CommonFontSize == 0)
        {
            CommonFontSize = scheme.FontSize;
        }

        // A superscript piece clears the common size even when its size is equal. Sizes 14 and 14
        // keep 14, but 14 followed by a superscript 14 gives null.
        if (CommonFontSize.HasValue && (CommonFontSize != scheme.FontSize || scheme.IsSuperscript))
        {
            CommonFontSize = null;
        }

        if (MaxFontSize < scheme.FontSize)
        {
            MaxFontSize = scheme.FontSize;
        }

        // BoldestFont starts as null, and the comparer decides whether the first font replaces it.
        if (FontComparer.IsFirstFontBolder(scheme.Font, BoldestFont))
        {
            BoldestFont = scheme.Font;
        }
    }

    protected void ClearCommonProperties()
    {
        CommonFont = string.Empty;
        CommonFontSize = 0;
        BoldestFont = null;
        MaxFontSize = 0;
        HasSuperscript = false;
    }

    /// <summary>
    /// Only the last kept piece is checked.
    /// </summary>
    private bool IsNotVisibleContentRepeated(IStyledTextBase text) =>
        !text.IsContentVisible && _styledTexts.Count > 0 && !_styledTexts.Last().IsContentVisible;
}
