namespace SOLRIRO.Shared.Abstractions.Popup;

/// <summary>
/// A popup's texts, as the localization keys of its title, its message and its button.
/// </summary>
public record PopupMessage(string TitleKey, string MessageKey, string ButtonKey);
