using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Trade;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Status.Transaction;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace FenvaRex.Tests.MobileCore;

public partial class ActionsTests
{
    /// <summary>The trade ticket's last step, as the host's container builds it: a trade on a non-DMA market opens the position on the server.</summary>
    [Fact]
    public async Task TheContainersPlaceTradeActionOpensTheTradeOnTheServer()
    {
        var (server, state) = await ViewModels.SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var marketId = state.Prices.First().Market.Id;

            await Mvx.IoCProvider.Resolve<IPlaceTradeAction>().ExecuteGuarded(new TradeRequestFactory().Create(F<IMarket>(("get_Id", _ => marketId), ("get_MarketSettingsType", _ => MarketSettingsType.CFD)),
                Direction.Sell, 3, PositionMethod.LongOrShortOnly, null, null, null, false));

            Assert.Single(state.Positions(state.FindUser("ann")), p => p.MarketId == marketId && !p.IsBuy && p.Quantity == 3);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A trade waiting for the dealer's approval, whose order no update names within the minute, ends as a failed approval.</summary>
    [Fact]
    public async Task ADealerApprovalThatNoUpdateAnswersWithinTheMinuteFails()
    {
        var approval = Guarded(new RunDealerApprovalResultAction(F<FenvaRex.Domain.Processors.Interfaces.IActiveOrdersDraleliaUpdatesListenerProcessor>()));

        var result = await approval.Execute(null, new DealerApprovalResultActionParameters(null, F<ITradeOrder>(("get_ApprovalResponseId", _ => 1), ("get_OrderId", _ => 7))))
            .WaitAsync(TimeSpan.FromSeconds(75));

        Assert.Equal(DealerApprovalResultStatus.Failed, result.DealerApprovalResultStatus);
    }
}
