using System.Globalization;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.Converters.Portfolio;
using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using MvvmCross;
using MvvmCross.Converters;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Tests.Streaming;

namespace FenvaRex.Tests.MobileCore;

/// <summary>
/// The converters the position rows bind, over the rows the positions screen builds from the server.
/// </summary>
public class ScreenConvertersTests
{
    private static FormattedText Convert(IMvxValueConverter converter, object value, object parameter = null) =>
        (FormattedText)converter.Convert(value, typeof(FormattedText), parameter, CultureInfo.InvariantCulture);

    [Fact]
    public async Task PositionRowsShowTheirDetailsAndPriceThroughTheConvertersTheirCellsBind()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            state.PlaceOrder(state.FindUser("ann"), 7001011, state.Prices.First().Market.Id, true, OrderV2Type.Market, 3, null, null, Guid.NewGuid());
            HostStart.Start(new ConsoleView(TextWriter.Null));
            Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
            ((IDictionary<string, string>)Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.IConfigService>().Current)[FenvaRex.Mobile.Core.Config.ConfigKeys.Urls.Dralelia] = url;
            MarketPricesAndCloseTests.ClearMarketCaches();
            await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
            await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions().WaitAsync(TimeSpan.FromSeconds(20));
            var vm = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await vm.Initialize();
            vm.ViewStart();
            for (var i = 0; i < 100 && !vm.ClosedItems.Any(); i++) await Task.Delay(50);
            var row = Assert.IsType<PositionPO>(Assert.Single(vm.OpenItems));

            // The open row reads "{quantity} @ {price}" (a price's fractional pips in a superscript run) under its market's name.
            var details = row.TransactionDetails;
            var price = Assert.IsAssignableFrom<IPriceFormattedDecimal>(details.Price);
            var text = Convert(new PositionDetailsToFormattedTextConverter(), details);
            Assert.Equal($" 3 @ {price.FormattedValue}{price.FormattedSuperscriptValue}", text.FullText);
            Assert.Equal([LabelStyle.TradeOrderSummaryQuantityAndPrice, LabelStyle.TradeOrderSummaryAt, LabelStyle.TradeOrderSummaryQuantityAndPrice],
                text.StyledTexts.Take(3).Select(s => s.Style));

            Assert.Equal(row.Market.Name, Convert(new MarketNamePositionsFormattedTextConverter(), row).FullText);

            // The history's row of the trade that opened it: the quantity it opened with.
            var closed = Assert.IsType<ClosedPositionPO>(Assert.Single(vm.ClosedItems));
            Assert.StartsWith($" {closed.OriginalQuantity.FormattedValue} @ ", Convert(new ClosedPositionDetailsToFormattedTextConverter(), closed).FullText);

            // A loss's arrow is turned by the state manager the cell names, taken from the app's container; the run
            // without a state is left alone.
            var pnl = new FormattedText(StyledTextFactory.Create("-3.50", LabelStyle.Default, -3.5m), StyledTextFactory.Create(" GBP", LabelStyle.Default));
            Convert(new FormattedTextConverter(), pnl, new SingleValueParameter { StateManagerType = typeof(ProfitAndLossImageRotationStateManager), StyledTextIndex = 0 });
            Assert.Equal([-180, 0], pnl.StyledTexts.Select(run => run.GetStyledProperty<int>(StyledProperty.Rotation)));
        }
        finally
        {
            await server.StopAsync();
        }
    }
}
