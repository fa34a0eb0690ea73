namespace FenvaRex.Mobile.Core.Services.Translations.Interfaces
{
    /// <summary>
    /// Picks translation keys that depend on the user's situation.
    /// </summary>
    public interface IConditionalTranslationKeysProvider
    {
    }
}
