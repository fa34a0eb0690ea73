/*
 * Immutable prompt outcome with a success flag and optional text. Both are set once in the
 * constructor, and the text is null when omitted.
 */
namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    public class PromptResult : IPromptResult
    {
        private readonly string _promptText;
        private readonly bool _wasSuccessful;


        public PromptResult(bool success, string promptText = null)
        {
            _promptText = promptText;
            _wasSuccessful = success;
        }


        public string PromptText => _promptText;
        public bool Success => _wasSuccessful;
    }
}
