/*
 * Provides crypto disclaimer texts: a full HTML disclosure, a proceeds note and the structured
 * disclaimer object, with Initialize and Clear as its lifecycle calls.
 */
using SOLRIRO.Shared.Abstractions.PresentationObjects;

namespace SOLRIRO.Shared.Abstractions.Providers
{
    public interface ICryptoDisclaimerProvider
    {
        string FullDisclosureHtml { get; }
        string ProceedsDisclaimer { get; }
        IZeroHashDisclaimerPO Disclaimer { get; }

        void Initialize();
        void Clear();
    }
}
