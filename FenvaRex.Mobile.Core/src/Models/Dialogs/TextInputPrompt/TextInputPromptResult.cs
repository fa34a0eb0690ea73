using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Dialogs.TextInputPrompt
{
    /// <summary>
    /// Result of a text prompt, together with the way the prompt was closed.
    /// </summary>
    public class TextInputPromptResult : ITextInputPromptResult
    {
        private readonly string _result;
        private readonly TextInputCloseOrigin _closeOrigin;

        public TextInputPromptResult(string result, TextInputCloseOrigin closeOrigin)
        {
            _result = result;
            _closeOrigin = closeOrigin;
        }

        public string Result => _result;

        public TextInputCloseOrigin CloseOrigin => _closeOrigin;

        /// <summary>
        /// Only a Submit close counts as success, so the text from any other close should not be
        /// used.
        /// </summary>
        public bool IsSuccessful => _closeOrigin == TextInputCloseOrigin.Submit;
    }
}
