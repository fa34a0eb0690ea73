/*
 * Registers two Mapster conversions for a closed trade record. One builds the closed-position row
 * of the portfolio with a single constructor call in MapWith. The other fills five members of
 * IOrderDetails one by one for a closed-trade summary. Both lambdas run when a trade is adapted,
 * not when Register runs, so the injected services are called at that point. CreateMoney is the
 * helper the first mapping uses for each of its four optional amounts. NewConfig drops earlier
 * settings for each pair, so registering again replaces both mappings.
 */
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
using FenvaRex.Domain.Models;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    public class ClosedPositionPOMap : IMap
    {
        /// <summary>
        /// Builds every Money value through CreateMoney.
        /// </summary>
        readonly IMoneyFactory _moneyFactory;
        readonly ICurrencyRepository _currencyRepository;
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        /// <summary>
        /// Formats the trade price to the market's precision, using the knockout level when there
        /// is one.
        /// </summary>
        readonly ITransactionService _transactionService;
        readonly IFormattedTextFactory _formattedTextFactory;
        readonly IUserRepository _userRepository;
        readonly IMapper _mapper;

        /// <summary>
        /// Every dependency is only stored here; Register calls none of them while it runs.
        /// </summary>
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

        /// <summary>
        /// Tick is one unit in the market's last price decimal place. The constructor new
        /// decimal(1, 0, 0, false, scale) is 1 divided by ten to the scale, so 2 places give 0.01,
        /// and missing places give scale 0, which is 1. A scale above 28 makes the decimal
        /// constructor throw ArgumentOutOfRangeException. A missing price becomes a close price of
        /// zero rather than null.
        /// </summary>
        public void Register()
        {
            // ClosedPositionPO takes the trade's fields in its constructor: the quantity a plain formatted decimal, the price to
            // the market's precision (a knockout's at its level), and the realised result and fees as amounts in the
            // currency the result was realised in.
            TypeAdapterConfig<ITradeHistory, IClosedPositionPO>
                .NewConfig()
                .MapWith(source => new ClosedPositionPO(source.OrderId, source.Market.Name, source.Direction,
                    _formattedDecimalFactory.Create(source.OriginalQuantity, null, true), _transactionService.GetFormattedPrice(source.Price, source.Market, source.KnockoutLevel),
                    CreateMoney(source.RealisedPnl, source), source.ExecutedDateTimeUtc, CreateMoney(source.Commissions, source),
                    CreateMoney(source.SpreadCost, source), CreateMoney(source.Tax, source), source.KnockoutLevel,
                    new FormattedText(source.Market.Name, LabelStyle.Default)));

            // The same closed trade as the order details a confirmation's closed-trade summary reads: its close price at the
            // market's tick, in the currency its result was realised in.
            TypeAdapterConfig<ITradeHistory, IOrderDetails>
                .NewConfig()
                .Map(dest => dest.Instrument, source => source.Market.Name)
                .Map(dest => dest.ClosePrice, source => source.Price ?? decimal.Zero)
                .Map(dest => dest.Quantity, source => source.OriginalQuantity)
                .Map(dest => dest.Tick, source => new decimal(1, 0, 0, false, (byte)(source.Market.PriceDecimalPlaces ?? 0)))
                .Map(dest => dest.CurrencyIsoCode, source => source.RealisedPnlCurrency);
        }

        /// <summary>
        /// Turns an optional amount into money in the trade's realised-result currency, with null
        /// counting as zero. For example, a null Tax on a trade realised in EUR gives zero EUR.
        /// Commissions, spread cost and tax all take that same currency, whatever it is.
        /// </summary>
        private Money CreateMoney(decimal? value, ITradeHistory trade) =>
            _moneyFactory.Create(value ?? decimal.Zero, trade.RealisedPnlCurrency);
    }
}
