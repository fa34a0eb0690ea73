/*
 * Search filter presentation object built on TextPOBase, exposing a translation identifier through
 * an overridden getter that reads a private readonly field.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.SearchMarkets
{
    public class FilterSearchPO : TextPOBase
    {
        private readonly string _translationId;
        public override string TranslationId { [MethodImpl(MethodImplOptions.NoInlining)] get => _translationId; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilterSearchPO()
        {
        }
    }
}
