using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Presenters;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class ClosePositionTests
{
    /// <summary>A held position's row on the positions screen opens the close-position page for it through the app's navigation; the
    /// page's close closes the position: it is gone on the server and from the open positions pool.</summary>
    [Fact]
    public async Task APositionClosedFromItsClosePageIsGone()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var page = await OpenTheClosePageFromItsRowAsync();
            Assert.Equal(position.OrderId, page.PositionsAggregate.Positions.Single().OrderId);
            Assert.Equal(position.Quantity.Value, page.QuantityToClose);
            await ((IMvxAsyncCommand)page.ClosePositionCommand).ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));

            var pool = Mvx.IoCProvider.Resolve<IOpenPositionsPool>();
            await Until(async () => !state.Positions(state.FindUser("ann")).Any() && !(await pool.GetOpenPositions()).Any());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The positions screen's single row's close, as the screen shown after it.</summary>
    private static async Task<ClosePositionViewModel> OpenTheClosePageFromItsRowAsync()
    {
        var screen = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
        await screen.Initialize();
        await Until(() => Task.FromResult(screen.OpenItems.Count() == 1));
        var row = Assert.IsType<PositionPO>(screen.OpenItems.First());
        await ((IMvxAsyncCommand<IPOBase>)row.OpenClosePositionCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
        return Assert.IsType<ClosePositionViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
    }

    /// <summary>Waits up to ten seconds for the condition, failing if it does not come.</summary>
    private static async Task Until(Func<Task<bool>> condition)
    {
        for (var i = 0; i < 200 && !await condition(); i++) await Task.Delay(50);
        Assert.True(await condition());
    }
}
