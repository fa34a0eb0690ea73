/*
 * Picks the translation keys for the title and description of an account type entry. It wraps
 * them, together with the web link, in a selector presentation object. Both key tables are built
 * once at construction from every value of the link type enum. A US region picks the US table and
 * every other region picks the general one.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.ApplyForAccount
{
    /// <summary>
    /// Chooses display texts for each account link type; US accounts use a table of their own.
    /// </summary>
    public class AccountTypeSelectorPOFactory : IAccountTypeSelectorPOFactory
    {
        /// <summary>
        /// The region is compared with ordinal, case-sensitive string equality. Only the exact text
        /// "US" selects the US keys, while a lower-case or padded region, or null, uses the general
        /// keys.
        /// </summary>
        private const string UsRegion = "US";

        /// <summary>
        /// Each entry pairs a title translation key with a description key.
        /// </summary>
        private readonly IReadOnlyDictionary<OpenAccountLinkType, (string Key, string DescriptionKey)> _accountTypeToTranslationsKeyDict;

        private readonly IReadOnlyDictionary<OpenAccountLinkType, (string Key, string DescriptionKey)>_usAccountTypeToTranslationsKeyDict;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountTypeSelectorPOFactory()
        {
            // Keys are made from the enum member's name. For a member named X, the pair is
            // OpenAXAccount and OpenAXAccountDescription.
            _accountTypeToTranslationsKeyDict = Enum.GetValues<OpenAccountLinkType>().ToDictionary(x => x, x => ($"OpenA{x}Account", $"OpenA{x}AccountDescription"));
            // The US table uses the same pattern with a US suffix, so X gives OpenAXAccountUS and
            // OpenAXAccountDescriptionUS.
            _usAccountTypeToTranslationsKeyDict = Enum.GetValues<OpenAccountLinkType>().ToDictionary(x => x, x => ($"OpenA{x}AccountUS", $"OpenA{x}AccountDescriptionUS"));
        }

        public IAccountTypeSelectorPO Build(OpenAccountLinkType openAccountLinkType, IWebLink webLink, string gainRegion)
        {
            // Both tables hold every defined enum value. The indexer therefore throws
            // KeyNotFoundException only for a value cast from a number outside the enum.
            var keys = (gainRegion == UsRegion ? _usAccountTypeToTranslationsKeyDict : _accountTypeToTranslationsKeyDict)[openAccountLinkType];
            // The presentation object receives the keys themselves, not translated text.
            return new AccountTypeSelectorPO(keys.Key, keys.DescriptionKey, webLink);
        }
    }
}
