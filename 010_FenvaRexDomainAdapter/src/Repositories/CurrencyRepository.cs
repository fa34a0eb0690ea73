using System.Runtime.CompilerServices;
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CurrencyRepository(IUserRepository userRepository, IInterestingItemsRepository interestingItemsRepository, ICurrenciesLocalStorage currenciesLocalStorage, IMapper mapper)
        {
            _userRepository = userRepository;
            _interestingItemsRepository = interestingItemsRepository;
            _currenciesLocalStorage = currenciesLocalStorage;
            _mapper = mapper;

            // The storage is loaded in the constructor, so currencies saved earlier are in memory
            // before any caller first uses this singleton.
            LoadCurrenciesFromLocalStorage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // Only the local storage is cleared; nothing here reloads it, so later reads see an
            // empty store until something refills it.
            _currenciesLocalStorage.Clear();
        }
    }
}
