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
        private PromptBuilder() { }

        /// <summary>
        /// Each read returns a fresh builder, so settings never carry over between prompts.
        /// </summary>
        public static IPromptBuilder Builder => new PromptBuilder();


        #endregion
    }
}
