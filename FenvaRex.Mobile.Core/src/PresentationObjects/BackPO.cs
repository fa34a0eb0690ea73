/*
 * Text presentation object whose translation id is fixed to the Strings.Maybe_Back resource key,
 * read into a field when each instance is created.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Resources;

namespace FenvaRex.Mobile.Core.PresentationObjects
{
    public class BackPO : TextPOBase
    {
        private readonly string _textId = Strings.Maybe_Back;

        public override string TranslationId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _textId; }
        }
    }
}
