using FenvaRex.Mobile.Core.Enums.FormattedText;

namespace FenvaRex.Mobile.Core.Models.FormattedText;

public partial class FormattedText
{
    /// <summary>
    /// Gives every run the theme colour of the key as its foreground colour.
    /// </summary>
    public FormattedText TextWithColor(string colorKey)
    {
        foreach (var styledText in _styledTexts)
        {
            styledText.SetStyledProperty(StyledProperty.ForegroundColor, colorKey);
        }

        return this;
    }
}
