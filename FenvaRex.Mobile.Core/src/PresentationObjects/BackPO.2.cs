/*
 * A text presentation object whose Text is the localized "Back" entry.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects
{
    public class BackPO : TextPOBase
    {
        public override string TranslationId { get; } = "Back";
    }
}
