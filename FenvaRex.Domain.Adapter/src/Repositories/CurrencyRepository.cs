/*
 * Builds a list of currencies from the lookups held in local storage and answers lookups by id or
 * ISO code, returning Currency.Empty when nothing matches. The constructor loads the list once,
 * and the Currencies property reloads it from storage whenever it is empty, so storage filled
 * after construction is still picked up. The account currency is resolved through the user
 * repository's account information, and the profit and loss currency through the market's currency
 * id. Clear empties only the storage; the list already loaded stays in memory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Adapter.Deserializers.Interfaces;
using FenvaRex.Domain.Adapter.Storages.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Messages;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration]
    public partial class CurrencyRepository : ICurrencyRepository
    {
        private readonly IUserRepository _userRepository;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly ICurrenciesLocalStorage _currenciesLocalStorage;
        private readonly IMapper _mapper;
        private readonly ICurrencySymbolService _currencySymbolService;
        /// <summary>
        /// Starts empty, so the Currencies getter keeps reloading from storage until storage
        /// returns at least one lookup.
        /// </summary>
        private IList<ICurrency> _currencies = new List<ICurrency>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CurrencyRepository(IUserRepository userRepository, IInterestingItemsRepository interestingItemsRepository, ICurrenciesLocalStorage currenciesLocalStorage, IMapper mapper, ICurrencySymbolService currencySymbolService)
        {
            _currencySymbolService = currencySymbolService;
            _userRepository = userRepository;
            _interestingItemsRepository = interestingItemsRepository;
            _currenciesLocalStorage = currenciesLocalStorage;
            _mapper = mapper;

            // Loads at construction; if storage is still empty here, the list stays empty and the
            // first lookup tries again.
            LoadCurrenciesFromLocalStorage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICurrency Find(int currencyId) => Currencies.FirstOrDefault(currency => currency.Id == currencyId) ?? Currency.Empty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICurrency Find(string iso) => Currencies.FirstOrDefault(currency => currency.ISO == iso) ?? Currency.Empty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICurrency FindAccountCurrency() => Find(_userRepository.GetUser().AccountInformation.ClientAccountCurrency);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICurrency FindProfitAndLossCurrency(IMarket market) => Find(market.MarketCurrencyId);

        // Currencies the startup stores after this singleton was built are loaded on first use.
        private IList<ICurrency> Currencies { get { if (_currencies.Count == 0) LoadCurrenciesFromLocalStorage(); return _currencies; } }

        /// <summary>
        /// The currency lookups name a currency by its ISO code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCurrenciesFromLocalStorage()
        {
            // A null result from storage becomes an empty list; each lookup becomes one Currency,
            // built with the same constant 2 and the shared symbol service, in storage order.
            _currencies = (_currenciesLocalStorage.GetAll() ?? new List<SOLRIRO.FenvaRex.Endpoints.Messages.DTO.ApiLookupDTO>())
                .Select(lookup => (ICurrency)new Currency(lookup.Id, lookup.Description, lookup.Description, 2, _currencySymbolService))
                .ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // The in-memory list is not reset here, so lookups keep answering from what was loaded
            // earlier.
            _currenciesLocalStorage.Clear();
        }
    }
}
