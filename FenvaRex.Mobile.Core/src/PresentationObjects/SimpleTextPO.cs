/*
 * Presentation object holding one fixed string, set in the constructor and never changed; null is
 * stored as is.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects
{
    public class SimpleTextPO : POBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SimpleTextPO(string text)
        {
            Text = text;
        }

        public string Text { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
