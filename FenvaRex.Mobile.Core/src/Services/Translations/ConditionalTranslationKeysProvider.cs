/*
 * Implements IConditionalTranslationKeysProvider with no members beyond a parameterless
 * constructor and no state.
 */
using FenvaRex.Mobile.Core.Services.Translations.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Translations
{
    public class ConditionalTranslationKeysProvider : IConditionalTranslationKeysProvider
    {
        public ConditionalTranslationKeysProvider()
        {
        }
    }
}
