/*
 * Keeps an in-memory list of lookups for each SystemLookupType in the current culture, fetched
 * from the messages endpoint, and answers id queries from it. LoadSystemValues has to run before
 * CheckValue, GetTranslation and GetDescription find anything. Loads are serialised by a one-slot
 * semaphore, and a load refetches only when the culture has changed.
 */
#region usings

using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using JetBrains.Annotations;
using MapsterMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Messages;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO.Response;

#endregion

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration]
    [UsedImplicitly]
    public class SystemValuesRepository : ISystemValuesRepository
    {
        #region Properties

        private readonly IMapper _mapper;
        private readonly IMessagesEndpoint _messagesEndpoint;
        private readonly Dictionary<SystemLookupType, IList<ILookup>> _systemValues;
        private readonly ICulturesRepository _culturesRepository;
        private readonly SemaphoreSlim _semaphore;
        /// <summary>
        /// Starts at 0, so the first load fetches unless CultureId is also 0.
        /// </summary>
        private int _valuesCachedForCultureId;

        #endregion

        #region Methods

        #region Public

        #region ISystemValuesRepository Members

        public Task<bool> LoadSystemValues(CancellationToken cancellationToken) => CacheSystemValues(cancellationToken);

        /// <summary>
        /// Gives null before the first load or when no lookup has the id; with duplicate ids the
        /// first one wins.
        /// </summary>
        public ILookup CheckValue(SystemLookupType type, int id) =>
            _systemValues.TryGetValue(type, out var lookups) ? lookups.FirstOrDefault(lookup => lookup.Id == id) : null;

        public string GetTranslation(SystemLookupType type, int id) => CheckValue(type, id)?.TranslationText;

        public string GetDescription(SystemLookupType type, int id) => CheckValue(type, id)?.Description;

        #endregion

        #region ISystemValuesRepository

        public SystemValuesRepository(ICulturesRepository culturesRepository, IMessagesEndpoint messagesEndpoint, IMapper mapper)
        {
            _messagesEndpoint = messagesEndpoint;
            _mapper = mapper;
            _culturesRepository = culturesRepository;

            _systemValues = new Dictionary<SystemLookupType, IList<ILookup>>();

            _semaphore = new SemaphoreSlim(1, 1);
        }

        private async Task<bool> CacheSystemValues(CancellationToken cancellationToken)
        {
            // If cancelled while waiting, this throws before the try, so nothing is released.
            await _semaphore.WaitAsync(cancellationToken);

            try
            {
                // OrderStatus works as the marker that every type already has its list.
                if(_systemValues.ContainsKey(SystemLookupType.OrderStatus) == false)
                {
                    // Initialise cache
                    foreach (var item in Enum.GetValues(typeof(SystemLookupType))
                        .Cast<SystemLookupType>())
                        _systemValues.Add(item, new List<ILookup>());
                }

                
                // With an unchanged culture the call returns true without any requests.
                if (_valuesCachedForCultureId != _culturesRepository.CultureId)
                {
                    // Set before the fetches, so a later call with the same culture skips fetching
                    // even if a fetch below threw.
                    _valuesCachedForCultureId = _culturesRepository.CultureId;

                    foreach (var lookUpType in Enum.GetValues(typeof(SystemLookupType))
                        .Cast<SystemLookupType>())
                    {
                        // One request per type, awaited in turn; the list is then cleared through
                        // a cast that relies on the List created above.
                        var response =
                            await _messagesEndpoint.GetLookups(
                                (int)lookUpType, _culturesRepository.CultureId, cancellationToken);

                        ((List<ILookup>)_systemValues[lookUpType]).Clear();

                        // Market-specific lookups are left out of the cache.
                        foreach (var item in response.Lookups.Where(item => !item.IsMarketSpecific))
                            _systemValues[lookUpType].Add(_mapper.Map<ApiLookupDTO, ILookup>(item));
                    }
                }

                // Failures surface as exceptions, never as false.
                return true;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        #endregion

        #endregion
        #endregion
    }
}
