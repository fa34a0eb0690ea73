using System.Threading.Tasks;
using SOLRIRO.Shared.Abstractions.Providers;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    public interface ICryptoOrderTermsService
    {
        Task<string> GetZeroHashDisclosureHtml();
    }

    /// <summary>
    /// The crypto orders' terms: the full disclosure of the crypto services' provider, read once the crypto user is in.
    /// </summary>
    public class CryptoOrderTermsService : ICryptoOrderTermsService
    {
        private readonly ICryptoDisclaimerProvider _cryptoDisclaimerProvider;

        public CryptoOrderTermsService(ICryptoDisclaimerProvider cryptoDisclaimerProvider)
        {
            _cryptoDisclaimerProvider = cryptoDisclaimerProvider;
        }

        public Task<string> GetZeroHashDisclosureHtml()
        {
            if (_cryptoDisclaimerProvider.FullDisclosureHtml == null)
                _cryptoDisclaimerProvider.Initialize();

            return Task.FromResult(_cryptoDisclaimerProvider.FullDisclosureHtml);
        }
    }
}
