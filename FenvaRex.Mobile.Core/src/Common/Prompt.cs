/*
 * Mutable set of prompt settings: title, message, the success and cancel texts, hint, starting
 * text, maximum length and accessibility identifier. Each property reads and writes its backing
 * field with no checks. Unset strings stay null, and MaxPromptLength stays 0 until it is assigned.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Common
{
    public class Prompt : IPrompt
    {
        private string _title;
        private string _message;
        private string _successText;
        private string _cancelText;
        
        private string _promptHint;
        private string _promptText;
        private int _maxPromptLength;
        
        private string _accessibilityIdentifier;


        #region Properties


        public string Title { get => _title; set => _title = value; }
        
        public string Message { get => _message; set => _message = value; }

        public string SuccessText { get => _successText; set => _successText = value; }

        public string CancelText { get => _cancelText; set => _cancelText = value; }

        public string PromptHint { get => _promptHint; set => _promptHint = value; }

        public string PromptText { get => _promptText; set => _promptText = value; }

        /// <summary>
        /// No range check is made: zero, negative or very large values are stored exactly as given.
        /// </summary>
        public int MaxPromptLength { get => _maxPromptLength; set => _maxPromptLength = value; }

        public string AccessibilityIdentifier { get => _accessibilityIdentifier; set => _accessibilityIdentifier = value; }


        #endregion
    }
}
