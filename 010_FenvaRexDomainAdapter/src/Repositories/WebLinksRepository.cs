using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// Registered as a single shared instance; the flag's meaning is not visible here, so keep it
    /// as is when changing registration.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class WebLinksRepository : IWebLinkRepository
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IConfigService _configService;
        private readonly IWebLinksFactory _webLinksFactory;
        
        /// <summary>
        /// All three dependencies are stored as given, without null checks.
        /// </summary>
        public WebLinksRepository(IInterestingItemsRepository interestingItemsRepository, IConfigService configService, IWebLinksFactory webLinksFactory)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _configService = configService;
            _webLinksFactory = webLinksFactory;
        }
    }
}
