/*
 * A fluent builder for prompts: each Add method sets one piece of text or a length limit and
 * returns the builder, and Create produces the prompt.
 */
namespace FenvaRex.Mobile.Core.Common.Interfaces
{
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

        IPromptBuilder AddMaxPromptLength(int maxLength);
    }
}
