/*
 * Describes one account type the user can pick. Its translation keys and web link are fixed at
 * construction, and IsSelected is the only value that can change later.
 */
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount
{
    public class AccountTypeSelectorPO : POBase, IAccountTypeSelectorPO
    {
        private readonly string _titleTranslationKey;
        private readonly string _descriptionTranslationKey;
        private readonly IWebLink _webLink;
        private bool _isSelected;
        public AccountTypeSelectorPO(string titleTranslationKey, string descriptionTranslationKey, IWebLink webLink)
        {
            _titleTranslationKey = titleTranslationKey;
            _descriptionTranslationKey = descriptionTranslationKey;
            _webLink = webLink;
        }

        public string TitleTranslationKey => _titleTranslationKey;
        public string DescriptionTranslationKey => _descriptionTranslationKey;
        public IWebLink WebLink => _webLink;

        /// <summary>
        /// Only this property has a setter. Nothing in this class clears the other options when one
        /// is selected.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => this.SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// Resolved through LocalizationProvider on every read, so the text is not cached.
        /// </summary>
        public string TranslatedTitle => LocalizationProvider[TitleTranslationKey];
        public string TranslatedDescription => LocalizationProvider[DescriptionTranslationKey];
    }
}
