/*
 * One choice in the account-type selector. The title and description are given both as translation
 * keys and as translated text, with a web link. IsSelected is the only member with a setter, so
 * the selector can mark which choice is picked.
 */
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces
{
   public interface IAccountTypeSelectorPO : IPOBase
    {
        string TitleTranslationKey { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string DescriptionTranslationKey { [MethodImpl(MethodImplOptions.NoInlining)] get; }
     
        IWebLink WebLink { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The translated text sits alongside the keys rather than replacing them.
        /// </summary>
        string TranslatedTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string TranslatedDescription { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool IsSelected { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
