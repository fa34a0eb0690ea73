using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class ClientAccountMarginChangeMap : IMap
    {
        private readonly IMoneyFactory _moneyFactory;
        [SourceTrace]
        public ClientAccountMarginChangeMap(IMoneyFactory moneyFactory)
        {
            _moneyFactory = moneyFactory;
        }
        [SourceTrace]
        public void Register()
        {
            // A streamed account margin becomes a margin change, its amounts as money of the account's currency.
            TypeAdapterConfig<ClientAccountMarginDTO, ClientAccountMarginChange>.NewConfig()
                .MapWith(src => new ClientAccountMarginChange(src.MarginIndicator ?? 0, Money(src.NetEquity, src), Money(src.OpenTradeEquity, src),
                    Money(src.TradeableFunds, src), Money(src.Margin, src), Money(src.Cash, src), Money(src.CryptoValue, src), Money(src.CryptoPnl, src),
                    src.PendingFunds ?? 0, Money(src.TradingResource, src), Money(src.TotalMarginRequirement, src)));
            // A margin's amounts as the streamed margin's: a second margin (a linked account's, after a switch) subscribing to the table gives its figures as the table's last value.
            TypeAdapterConfig<Money, decimal>.NewConfig().MapWith(money => money.Value);
        }

        private Money Money(decimal? value, ClientAccountMarginDTO margin) => _moneyFactory.Create(value ?? 0, margin.CurrencyIsoCode);
    }
}
