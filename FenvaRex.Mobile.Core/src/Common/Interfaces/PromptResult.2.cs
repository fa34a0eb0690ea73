namespace FenvaRex.Mobile.Core.Common.Interfaces;

/// <summary>
/// Represent prompt dialog result.
/// </summary>
/// <param name="success">Value that indicates whether the action that led to this result</param>
/// <param name="promptText">Prompt text from the dialog if exists.</param>
public class PromptResult(bool success, string? promptText = null) : IPromptResult
{
    /// <inheritdoc />
    public string? PromptText { get; } = promptText;

    /// <inheritdoc />
    public bool Success { get; } = success;
}
