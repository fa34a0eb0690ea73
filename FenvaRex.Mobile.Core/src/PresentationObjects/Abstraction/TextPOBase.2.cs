/*
 * Text looks up the subclass's TranslationId in LocalizationProvider each time it is read.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.Abstraction
{
    public abstract class TextPOBase : POBase
    {
        public abstract string TranslationId { get; }

        public string Text => LocalizationProvider[TranslationId];
    }
}
