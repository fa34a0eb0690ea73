namespace FenvaRex.Mobile.Core.Common.Interfaces;

/// <summary>
/// Represents a result of an interaction with <see cref="IPrompt"/>.
/// </summary>
public interface IPromptResult
{
    /// <summary>
    /// The text entered by the user. Read it together with Success.
    /// </summary>
    string PromptText { get; }
    
    /// <summary>
    /// Whether or not the user confirmed a prompt.
    /// </summary>
    bool Success { get; }
}
