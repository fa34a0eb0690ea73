/*
 * Tests the FX rates service with its refresher, and the regulatory messages service, each built
 * directly over fakes. The rates tests stub the market-details repository that the refresher reads
 * and listen for the rates message on a real messenger hub. They check the published rates, and
 * the conversions that FxConversionRepository derives from the same refresher. The PII test runs
 * ShowPIIMessageIfNeeded with and without provided PIIs. It records the dialog that is shown and
 * the browser page that is opened.
 */
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Plugin.Messenger;
using Fake = FenvaRex.Tests.MobileCore.ExceptionHandlersAndOrchestratorsTests.Fake;

namespace FenvaRex.Tests.MobileCore;

public class RatesAndRegulatoryServicesTests
{
    /// <summary>
    /// Builds the rates service with a user repository that reports an authenticated user, the
    /// given refresher and messenger, and real time-span and task factories. Its other dependencies
    /// are null.
    /// </summary>
    private static FxCurrencyRatesService RatesService(FxCurrencyRatesRefresher refresher, MvxMessengerHub messenger) =>
        new FxCurrencyRatesService(null, refresher, null,
            Fake.Of<IUserRepository>((m, a) => m.Name == "get_IsCurrentUserAuthenticated" ? true : null),
            messenger, new TimeSpanProvider(), new SOLRIRO.Shared.Abstractions.Factories.TaskFactory());

    [Fact]
    public async Task RatesFetchedByTheRatesServiceConvertBuysAtOfferAndInvertedPairs()
    {
        // One rate from currency 1 to currency 2, with a bid of 1.2 and an offer of 1.25.
        var rate = Fake.Of<IFxConversionRate>((m, a) => m.Name switch
            { "get_FromCurrencyId" => 1, "get_ToCurrencyId" => 2, "get_Bid" => 1.2m, "get_Offer" => 1.25m, _ => null });
        var refresher = new FxCurrencyRatesRefresher(null, Fake.Of<IMarketsDetailsRepository>((m, a) =>
            Task.FromResult<IList<IFxConversionRate>>(new[] { rate })), null);
        var messenger = new MvxMessengerHub();
        FxCurrencyRatesCalculatedMessage published = null;
        using var token = messenger.Subscribe<FxCurrencyRatesCalculatedMessage>(m => published = m);
        var service = RatesService(refresher, messenger);

        // The assertions below expect the refreshed rates to have been published once StopLoop
        // completes, even though ExecuteLoop is never called.
        await service.StopLoop();

        var fx = new FxConversionRepository(refresher);
        Assert.Same(rate, published.Rates.Single());
        // Buying from 1 to 2 uses the offer of 1.25.
        Assert.Equal(1.25m, fx.Find(1, 2, Direction.Buy));
        // The inverted pair, selling from 2 to 1, uses 1 divided by 1.25, which is 0.8.
        Assert.Equal(1m / 1.25m, fx.Find(2, 1, Direction.Sell));
    }

    /// <summary>A rates refresh that fails with a server error is tried again after the loop's delay: the next refresh's rates are
    /// published.</summary>
    [Fact]
    public async Task TheRatesLoopGoesOnAfterARefreshFailsWithAServerError()
    {
        var rate = Fake.Of<IFxConversionRate>();
        var calls = 0;
        // The first repository call fails with a server error, and every later call returns the
        // rate. The timer factory hands out fake timers.
        var refresher = new FxCurrencyRatesRefresher(null, Fake.Of<IMarketsDetailsRepository>((m, a) => ++calls == 1
                ? Task.FromException<IList<IFxConversionRate>>(new InvalidOperationException("server error"))
                : Task.FromResult<IList<IFxConversionRate>>(new[] { rate })),
            Fake.Of<FenvaRex.Domain.Adapter.Factories.Interfaces.ITimerWrapperFactory>((m, a) => Fake.Of<SOLRIRO.Shared.Abstractions.Timers.ITimerWrapper>()));
        var messenger = new MvxMessengerHub();
        FxCurrencyRatesCalculatedMessage published = null;
        using var token = messenger.Subscribe<FxCurrencyRatesCalculatedMessage>(m => published = m);
        var service = RatesService(refresher, messenger);

        await service.ExecuteLoop();
        // Polls for up to 100 times 50 ms, which is 5 seconds, for a refresh after the failed one
        // to publish.
        for (var i = 0; i < 100 && published == null; i++) await Task.Delay(50);

        Assert.Same(rate, published?.Rates.Single());
        // Stops the loop so that it does not outlive the test.
        await service.StopLoop();
    }

    /// <summary>
    /// Without provided PIIs, a dialog titled with the RegulatoryPIITitle1 key shows and the
    /// browser opens. With PIIs, neither happens.
    /// </summary>
    [Theory]
    [InlineData(false, "RegulatoryPIITitle1")]
    [InlineData(true, null)]
    public async Task PiiNoticeAsksAMiFidClientWithoutProfileToVerifyInTheBrowser(bool piisProvided, string title)
    {
        // The account's regulatory data says whether PIIs were provided and carries a date three
        // days back. Every member returns it.
        var account = Fake.Of<IUserAccountInformation>((m, a) => new Regulatory(true, piisProvided, DateTime.Now.AddDays(-3)));
        var user = Fake.Of<IUser>((m, a) => account);
        IDialog shown = null;
        IWebBrowserPrepareParams opened = null;
        // GetItemAsBool answers true, and other item reads return the page address. The user
        // repository writes the user into its first argument and returns true. The dialog answers
        // with its first option. Localization returns its key, so the title is the key itself.
        // Navigation records its parameters.
        var service = new RegulatoryMessagesService(
            Fake.Of<IInterestingItemsRepository>((m, a) => m.Name == "GetItemAsBool" ? true : "https://127.0.0.1/pii"),
            Fake.Of<IUserRepository>((m, a) => { a[0] = user; return true; }),
            Fake.Of<IDialogService>((m, a) => { shown = (IDialog)a[0]; return Task.FromResult(Fake.Of<IDialogResult>((_, _) => DialogOption.First)); }),
            Fake.Of<ILocalizationProvider>((m, a) => a[0]),
            Fake.Of<INavigateToViewModelAction<WebBrowserViewModel, IWebBrowserPrepareParams>>((m, a) => { opened = (IWebBrowserPrepareParams)a[0]; return null; }),
            null, null, null);

        // The method reports true exactly when the notice was needed, which is when PIIs are
        // missing.
        Assert.Equal(!piisProvided, await service.ShowPIIMessageIfNeeded());
        Assert.Equal(title, shown?.Title);
        Assert.Equal(piisProvided ? null : "https://127.0.0.1/pii", opened?.Url);
    }
}
