using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Snackbar;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    /// <summary>
    /// Holds the formatting, currency, money and localization dependencies used to build order
    /// messages.
    /// </summary>
    public class OrdersV2MessageBuilder : IOrdersV2MessageBuilder
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IUserRepository _userRepository;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ICurrencyRepository _currencyRepository;
        private readonly IMoneyFactory _moneyFactory;
        private readonly ISystemValuesRepository _systemValuesRepository;

        public OrdersV2MessageBuilder(
            IFormattedDecimalFactory formattedDecimalFactory,
            IUserRepository userRepository,
            ILocalizationProvider localizationProvider,
            ICurrencyRepository currencyRepository,
            IMoneyFactory moneyFactory,
            ISystemValuesRepository systemValuesRepository)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            _userRepository = userRepository;
            _localizationProvider = localizationProvider;
            _currencyRepository = currencyRepository;
            _moneyFactory = moneyFactory;
            _systemValuesRepository = systemValuesRepository;
        }
    }
}
