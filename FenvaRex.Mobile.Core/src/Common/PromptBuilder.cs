/*
 * Fills one Prompt through chainable Add methods and returns it from Create. Each Add stores its
 * value on the builder's single prompt instance before returning the same builder.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Common
{
    public class PromptBuilder : IPromptBuilder
    {
        private readonly IPrompt _prompt;


        #region Properties


        /// <summary>
        /// Private so instances are only made through the Builder property.
        /// </summary>
        private PromptBuilder() => _prompt = new Prompt();

        /// <summary>
        /// Each read returns a fresh builder, so settings never carry over between prompts.
        /// </summary>
        public static IPromptBuilder Builder => new PromptBuilder();

        public IPromptBuilder AddMessage(string text) => Set(() => _prompt.Message = text);

        public IPromptBuilder AddTitle(string text) => Set(() => _prompt.Title = text);

        public IPromptBuilder AddAccessibilityIdentifier(string id) => Set(() => _prompt.AccessibilityIdentifier = id);

        public IPromptBuilder AddSuccessText(string text) => Set(() => _prompt.SuccessText = text);

        public IPromptBuilder AddCancelText(string text) => Set(() => _prompt.CancelText = text);

        public IPromptBuilder AddPromptHint(string text) => Set(() => _prompt.PromptHint = text);

        public IPromptBuilder AddPromptText(string text) => Set(() => _prompt.PromptText = text);

        public IPromptBuilder AddMaxPromptLength(int maxLength) => Set(() => _prompt.MaxPromptLength = maxLength);

        /// <summary>
        /// Returns the builder's own prompt, not a copy. Add calls made after Create still change a
        /// prompt already handed out, and calling Create twice gives the same object.
        /// </summary>
        public IPrompt Create() => _prompt;

        /// <summary>
        /// Runs the setter and then returns this, which lets each Add method stay a one-line
        /// chained call.
        /// </summary>
        private IPromptBuilder Set(System.Action set)
        {
            set();
            return this;
        }


        #endregion
    }
}
