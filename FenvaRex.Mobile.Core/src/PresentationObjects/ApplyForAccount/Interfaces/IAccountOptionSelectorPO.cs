/*
 * Declares an account option card that pairs each translation key with its translated text,
 * exposes a button command and names a regulator account type; every member is get-only, so
 * callers read the card but never set it.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.ApplyForAccount;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces
{
    /// <summary>
    /// An account option card holding its translation keys and their translated text, plus a button
    /// command.
    /// </summary>
    public interface IAccountOptionSelectorPO : IPOBase
    {
        string TitleTranslationKey { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string DescriptionTranslationKey { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string ButtonTitleTranslationKey { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The translated text for the three keys above, in the same order: title, description,
        /// button title.
        /// </summary>
        string TranslatedTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string TranslatedDescription { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string TranslatedButtonTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IMvxCommand ButtonClickCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        RegulatorAccountType AccountTypeId { get; }
    }
}
