namespace FenvaRex.Mobile.Core.Common.Interfaces;

/// <summary>
/// The prompt (e.g. UIAlertView with text input) for a user. Consists of a title, message and up to
/// 2 buttons to interact with: cancel, success button.
/// </summary>
public interface IPrompt : IDialogBase
{
    /// <summary>
    /// A title for a prompt.
    /// </summary>
    string? Title { get; set; }

    /// <summary>
    /// A message for a prompt.
    /// </summary>
    string? Message { get; set; }

    /// <summary>
    /// A success button title (usually this may be Ok, Sure, Enable, etc...).
    /// </summary>
    string? SuccessText { get; set; }

    /// <summary>
    /// A cancel button title.
    /// </summary>
    string? CancelText { get; set; }

    /// <summary>
    /// A text input hint.
    /// </summary>
    string? PromptHint { get; set; }
    
    /// <summary>
    /// The entered data in field.
    /// </summary>
    string? PromptText { get; set; }

    /// <summary>
    /// Provides a limit to the amount of characters that can be entered in the prompt field.
    /// </summary>
    int MaxPromptLength { get; set; }
}
