using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Registration for closed position screen objects. The constructor takes money, currency,
    /// formatting, transaction, text, user and mapper dependencies and stores each in a readonly
    /// field.
    /// </summary>
    public class ClosedPositionPOMap : IMap
    {
        readonly IMoneyFactory _moneyFactory;
        readonly ICurrencyRepository _currencyRepository;
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        readonly ITransactionService _transactionService;
        readonly IFormattedTextFactory _formattedTextFactory;
        readonly IUserRepository _userRepository;
        readonly IMapper _mapper;

        public ClosedPositionPOMap(
            IMoneyFactory moneyFactory,
            ICurrencyRepository currencyRepository,
            IFormattedDecimalFactory formattedDecimalFactory,
            ITransactionService transactionService,
            IFormattedTextFactory formattedTextFactory,
            IUserRepository userRepository,
            IMapper mapper)
        {
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
            _formattedDecimalFactory = formattedDecimalFactory;
            _transactionService = transactionService;
            _formattedTextFactory = formattedTextFactory;
            _userRepository = userRepository;
            _mapper = mapper;
        }

        public void Register()
        {
        }
    }
}
