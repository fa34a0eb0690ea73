/*
 * Fluent builder for IPrompt, where each Add call sets one prompt property and returns the builder
 * for chaining, and Create yields the prompt.
 */
namespace FenvaRex.Mobile.Core.Common.Interfaces;

/// <summary>
/// A builder interface for the <see cref="IPrompt"/> object.
/// </summary>
public interface IPromptBuilder
{
    IPromptBuilder AddMessage(string text);
    IPromptBuilder AddTitle(string text);
    IPromptBuilder AddAccessibilityIdentifier(string id);
    IPromptBuilder AddSuccessText(string text);
    IPromptBuilder AddCancelText(string text);
    IPromptBuilder AddPromptHint(string text);
    IPrompt Create();
    IPromptBuilder AddPromptText(string text);
    /// <summary>
    /// Sets IPrompt.MaxPromptLength, the character limit for entered text.
    /// </summary>
    IPromptBuilder AddMaxPromptLength(int maxLength);
}
