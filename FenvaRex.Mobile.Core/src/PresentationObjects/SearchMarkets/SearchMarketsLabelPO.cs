/*
 * Supplies TextPOBase with its translation id, which is the key given at construction, returned
 * unchanged on every read.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.SearchMarkets
{
    public class SearchMarketsLabelPO : TextPOBase
    {
        private readonly string _translationKey;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchMarketsLabelPO(string translationKey)
        {
            _translationKey = translationKey;
        }

        /// <summary>
        /// Fixed for the object's lifetime, because the backing field is readonly.
        /// </summary>
        public override string TranslationId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _translationKey;
        }
    }
}
