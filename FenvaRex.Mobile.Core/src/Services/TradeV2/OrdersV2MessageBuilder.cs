/*
 * Turns an order change or a cash equity update session into a localized snackbar message. Both
 * public overloads read the same four values and pass them to Format, which looks up the template,
 * formats the numbers, localizes the direction and fills the template for the current culture. A
 * null change or session skips the filling and returns the bare template. GetTemplate is the one
 * lookup point, so any missing text falls back to its key.
 */
using System.Globalization;
using System;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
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

        /// <summary>
        /// Fills the snackbar template: {0} direction, {1} quantity, {2} market name, {3} trigger
        /// price. An unknown key gives the key itself back as the template.
        /// </summary>
        public string CreateMessage(string snackbarKey, OrderV2Change change)
        {
            if (change == null)
            {
                return GetTemplate(snackbarKey);
            }

            return Format(snackbarKey, change.OrderDirectionId, change.Quantity, change.MarketName, change.TriggerPrice);
        }

        public string CreateMessage(string snackbarKey, CashEquityOrderUpdateSession session)
        {
            if (session == null)
            {
                return GetTemplate(snackbarKey);
            }

            return Format(snackbarKey, session.Direction, session.Quantity, session.MarketName, session.TriggerPrice);
        }

        private string Format(string snackbarKey, Direction direction, decimal? quantity, string marketName, decimal? triggerPrice)
        {
            var template = GetTemplate(snackbarKey);
            // A null quantity or trigger price becomes an empty string, so its placeholder is left
            // blank instead of printing a null.
            var quantityText = quantity.HasValue
                ? _formattedDecimalFactory.Create(quantity, null, truncateTrailingZeroes: true).FormattedValue
                : string.Empty;
            var priceText = triggerPrice.HasValue
                ? _formattedDecimalFactory.Create(triggerPrice, null, truncateTrailingZeroes: true).FormattedValue
                : string.Empty;
            // The direction enum name is itself used as a localization key, so an untranslated
            // direction appears as the raw enum name.
            var directionText = GetTemplate(direction.ToString());

            // A template whose placeholders do not fit the four arguments, such as one using {4}
            // or holding a stray brace, makes string.Format throw FormatException; the catch then
            // returns the unfilled template instead of failing the message.
            try
            {
                return string.Format(CultureInfo.CurrentCulture, template, directionText, quantityText, marketName ?? string.Empty, priceText);
            }
            catch (FormatException)
            {
                return template;
            }
        }

        private string GetTemplate(string key)
        {
            // A null or empty key returns an empty string without asking the localization
            // provider.
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            var text = _localizationProvider[key];
            // An empty translation counts as missing, so the key itself becomes the text.
            return string.IsNullOrEmpty(text) ? key : text;
        }
    }
}
