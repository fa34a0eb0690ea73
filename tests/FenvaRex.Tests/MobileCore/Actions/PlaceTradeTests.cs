using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Tests.Streaming;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories;
using SOLRIRO.FenvaRex.Core.RequestModifiers;
using SOLRIRO.FenvaRex.Core.Services;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;

namespace FenvaRex.Tests.MobileCore;

public partial class ActionsTests
{
    [Fact]
    public async Task PlacingATradeOnANonDmaMarketOpensThePositionOnTheServer()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var credentials = new CredentialsHolder { ApiUrl = url };
            var rest = new RestClientFactoryFactory(null, credentials, F<IMockApiAndLsService>(), F<IConnectivityWatcher>(),
                F<IPlatformClientHandlerProvider>(("get_Handler", _ => new HttpClientHandler())));
            credentials.SetCurrentSessionId((await new FenvaRexService(rest, credentials).LogInAsync("device-1", "ann", "ann-pass-1", CancellationToken.None)).Session);
            credentials.SetCurrentUsername("ann");
            var endpoint = ((RestClientFactory)rest.Create(new AuthenticationHttpRequestModifier(credentials))).Create<ITradesAndOrdersEndpoint>();
            var marketId = state.Prices.First().Market.Id;
            var place = Guarded(new PlaceTradeAction(F<ITryAgainService>(("Try", a => ((Func<Task<ITradeOrder>>)a[0])())),
                F<FenvaRex.Mobile.Core.Localization.Interfaces.ILocalizationProvider>(), new TradeRepository(endpoint, new Mapper(), null, F<IMockApiAndLsService>()),
                F<IDMATradeRepository>(("PlaceTrade", _ => throw new InvalidOperationException("not a DMA market")))));

            await place.ExecuteGuarded(new TradeRequestFactory().Create(F<IMarket>(("get_Id", _ => marketId)), Direction.Sell, 3,
                PositionMethod.LongOrShortOnly, null, null, null, false));

            Assert.Single(state.Positions(state.FindUser("ann")), p => p.MarketId == marketId && !p.IsBuy && p.Quantity == 3);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
