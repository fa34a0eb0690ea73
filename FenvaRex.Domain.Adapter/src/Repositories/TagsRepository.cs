/*
 * Fetches the market tags for the current user's client account from the market endpoint and maps
 * them to domain tags, with no caching between calls.
 */
#region usings

using JetBrains.Annotations;
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Market;

#endregion

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration]
    [UsedImplicitly]
    public class TagsRepository : ITagsRepository
    {
        #region Properties

        private readonly IMarketEndpoint _marketService;
        private readonly IUserRepository _userRepository;
        private readonly IMapper _mapper;

        #endregion

        #region Methods

        #region Public

        #region ITagsRepository Members

        #endregion

        #region ITagsRepository

        public TagsRepository(
            IMarketEndpoint marketService,
            IUserRepository userRepository,
            IMapper mapper)
        {
            _marketService = marketService;
            _userRepository = userRepository;
            _mapper = mapper;
        }

        /// <summary>
        /// Tags are requested for the current client account.
        /// </summary>
        public async Task<IList<IMarketTag>> GetTags()
        {
            // The account id is read through CurrentTradingAccount with no null checks, so a user
            // with a current trading account must be set before this runs.
            var apiInformationTagLookupResponseDTO = await _marketService.TagLookup(
                _userRepository.GetUser().CurrentTradingAccount.ClientAccountId);
            // The response's Tags collection is handed straight to the mapper, which builds the
            // list of domain tags that is returned.
            return _mapper.Map<IList<IMarketTag>>(apiInformationTagLookupResponseDTO.Tags);
        }

        #endregion

        #endregion
        #endregion
    }
}
