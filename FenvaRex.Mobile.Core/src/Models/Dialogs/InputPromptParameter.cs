/*
 * Abstract base for input prompt settings, holding the title and button title that derived prompt
 * parameters share, both fixed at construction.
 */
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Dialogs
{
    public abstract class InputPromptParameter : IInputPromptParameter
    {
        private readonly string _title;
        private readonly string _buttonTitle;

        public InputPromptParameter(string title, string buttonTitle)
        {
            _title = title;
            _buttonTitle = buttonTitle;
        }

        public string Title => _title;

        public string ButtonTitle => _buttonTitle;
    }
}
