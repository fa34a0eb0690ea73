using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Models.FormattedText;

public partial class FormattedText
{
    /// <summary>
    /// The text's localization key, whose placeholders the Source pairs fill.
    /// </summary>
    public string? Text { get; set; }

    /// <summary>
    /// The placeholder name and its value, one pair a placeholder.
    /// </summary>
    public IList<KeyValuePair<string, string>>? Source { get; set; }
}
