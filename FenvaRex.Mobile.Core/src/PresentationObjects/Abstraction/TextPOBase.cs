/*
 * Abstract presentation object for text: subclasses must supply a TranslationId, and Text is a
 * read-only property with no setter.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Abstraction
{
    public abstract class TextPOBase : POBase
    {
        public abstract string TranslationId { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string Text { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected  TextPOBase()
        {}
    }
}
