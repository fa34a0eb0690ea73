/*
 * Checks that the connection observer, once started on a messenger, turns internet-lost and
 * internet-regained messages into snackbar show and hide messages, in that order.
 */
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Messenger.Observers.Connection;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common.Enums;

namespace FenvaRex.Tests.MobileCore;

public class ConnectionChangedSnackbarMessageObserverTests
{
    /// <summary>
    /// Returns text: plus the key for every key, so an assertion can tell a localized message from
    /// its raw key.
    /// </summary>
    private class KeyText : ILocalizationProvider
    {
        public string this[string key] => "text:" + key;
        public string GetText(string entryKey) => this[entryKey];
        public string GetText(string entryKey, params object[] args) => this[entryKey];
    }

    [Fact]
    public void LosingInternetShowsSnackbarAndRegainingHidesIt()
    {
        // The locator is static, so this provider stays in place for later tests in the same
        // process.
        LocalizationProviderLocator.SetImplementation(new KeyText());
        var messenger = new MvxMessengerHub();
        var published = new List<SnackbarMessage>();
        using var token = messenger.Subscribe<SnackbarMessage>(published.Add);
        using var observer = new ConnectionChangedSnackbarMessageObserver();
        observer.Start(messenger);

        messenger.Publish(new InternetConnectionChangedMessage(this, NetworkAccess.None));
        messenger.Publish(new InternetConnectionChangedMessage(this, NetworkAccess.Internet));

        Assert.True(published[0].ShouldShowSnackbar);
        Assert.Equal("text:NoInternetConnection", published[0].SnackbarPayload.Message);
        // The hide message is matched by key, the same key the show text was localized from.
        Assert.False(published[1].ShouldShowSnackbar);
        Assert.Equal("NoInternetConnection", published[1].SnackbarKey);
    }
}
