using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using static FenvaRex.Tests.MobileCore.ViewModels.ClosePositionTests;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class ClosePositionsPathTests
{
    /// <summary>A position held one way, closed from its close page (the quote accepted): the close goes through the
    /// same-direction close builder and action, the position is gone on the server, and the app's close observer tells
    /// the user of the close.</summary>
    [Fact]
    public async Task APositionHeldOneWayClosesThroughTheSameDirectionClose()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            var responses = new List<PositionsCloseResponseMessage>();
            var snackbars = new List<string>();
            using var responseToken = messenger.Subscribe<PositionsCloseResponseMessage>(responses.Add, MvxReference.Strong);
            using var snackbarToken = messenger.Subscribe<SnackbarDisplayRequestedMessage<ClosePositionsMessageObserverBase<PositionsCloseResponseMessage>>>(
                m => snackbars.Add(m.SnackbarPayload.Message), MvxReference.Strong);
            var page = await OpenTheClosePageFromItsRowAsync();
            await Until(() => Task.FromResult(page.Quote != null && page.QuoteCurrentStatus == QuoteStatus.Accepted));

            await ((IMvxAsyncCommand)page.ClosePositionCommand).ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));

            var ann = state.FindUser("ann");
            await Until(async () => !state.Positions(ann).Any() && !(await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions()).Any());
            var response = Assert.Single(responses);
            Assert.True(response.IsSuccessful);
            Assert.Equal(position.Market.Id, response.Market.Id);
            await Until(() => Task.FromResult(snackbars.Count == 1));
            Assert.Equal("Position closed", snackbars[0]);
            Assert.False(page.IsBusy);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
