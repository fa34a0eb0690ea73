using System.Text.RegularExpressions;
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Dialogs.TextInputPrompt
{
    /// <summary>
    /// These fields are never assigned here, so the properties return default values: null, 0 and
    /// false.
    /// </summary>
    public class TextInputPromptParameter : InputPromptParameter, ITextInputPromptParameter
    {
        private readonly string _placeholder;
        private readonly int _promptMaxLength;
        private readonly string _prompt;
        private readonly bool _allowsEmptyField;
        private readonly Regex _pattern;

        public string Placeholder => _placeholder;

        public int PromptMaxLength => _promptMaxLength;

        public string Prompt => _prompt;

        public bool AllowsEmptyField => _allowsEmptyField;

        public Regex Pattern => _pattern;
    }
}
