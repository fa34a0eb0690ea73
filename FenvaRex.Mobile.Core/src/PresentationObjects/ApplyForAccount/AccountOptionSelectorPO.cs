/*
 * Describes one selectable account option. Its translation keys, click command and account type
 * stay fixed after creation, and the keys are resolved to display text through
 * LocalizationProvider.
 */
using FenvaRex.Mobile.Core.Actions.ActionsParameters.ApplyForAccount;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount
{
    public class AccountOptionSelectorPO : POBase, IAccountOptionSelectorPO
    {
        private readonly string _titleTranslationKey;
        private readonly string _descriptionTranslationKey;
        private readonly string _buttonTitleTranslationKey;
        private readonly IMvxCommand _buttonClickCommand;

        public AccountOptionSelectorPO(
            string titleTranslationKey,
            string descriptionTranslationKey,
            string buttonTitleTranslationKey,
            IMvxCommand buttonClickCommand)
        {
            _titleTranslationKey = titleTranslationKey;
            _descriptionTranslationKey = descriptionTranslationKey;
            _buttonTitleTranslationKey = buttonTitleTranslationKey;
            // The command is used as given; this class neither creates nor wraps it.
            _buttonClickCommand = buttonClickCommand;
        }

        public string TitleTranslationKey => _titleTranslationKey;
        public string DescriptionTranslationKey => _descriptionTranslationKey;
        public string ButtonTitleTranslationKey => _buttonTitleTranslationKey;
        public IMvxCommand ButtonClickCommand => _buttonClickCommand;
        /// <summary>
        /// Settable only in an object initializer, so the option's account type cannot change once
        /// it is built.
        /// </summary>
        public RegulatorAccountType AccountTypeId { get; init; }
        /// <summary>
        /// These translated texts are looked up on every read rather than cached, so they follow
        /// the provider's current strings. Nothing here raises a change notification for them.
        /// </summary>
        public string TranslatedTitle => LocalizationProvider[TitleTranslationKey];
        public string TranslatedDescription => LocalizationProvider[DescriptionTranslationKey];
        public string TranslatedButtonTitle => LocalizationProvider[ButtonTitleTranslationKey];
    }
}
