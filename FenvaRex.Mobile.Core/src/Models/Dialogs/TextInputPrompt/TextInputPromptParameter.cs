using System.Text.RegularExpressions;
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Dialogs.TextInputPrompt
{
    /// <summary>
    /// What a text input prompt shows and accepts: placeholder, initial text, maximum length,
    /// whether an empty entry is allowed and the pattern an entry must match (none when null).
    /// </summary>
    public class TextInputPromptParameter : InputPromptParameter, ITextInputPromptParameter
    {
        private readonly string _placeholder;
        private readonly int _promptMaxLength;
        private readonly string _prompt;
        private readonly bool _allowsEmptyField;
        private readonly Regex _pattern;

        public TextInputPromptParameter(
            string title,
            string buttonTitle,
            string placeholder = null,
            string prompt = null,
            int promptMaxLength = 0,
            bool allowsEmptyField = false,
            Regex pattern = null)
            : base(title, buttonTitle)
        {
            _placeholder = placeholder;
            _prompt = prompt;
            _promptMaxLength = promptMaxLength;
            _allowsEmptyField = allowsEmptyField;
            _pattern = pattern;
        }

        public string Placeholder => _placeholder;

        public int PromptMaxLength => _promptMaxLength;

        public string Prompt => _prompt;

        public bool AllowsEmptyField => _allowsEmptyField;

        public Regex Pattern => _pattern;
    }
}
