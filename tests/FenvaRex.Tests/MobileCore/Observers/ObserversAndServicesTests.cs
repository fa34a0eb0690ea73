using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Observers;

/// <summary>The observers and services that joined last: what they show the user and what they keep up to date.</summary>
public class ObserversAndServicesTests
{
    /// <summary>The account details refresher fetches the client's account anew from the server: a change made there (a new e-mail address)
    /// becomes the logged-in user's.</summary>
    [Fact]
    public async Task TheRefresherTakesTheAccountAnewFromTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var user = Mvx.IoCProvider.Resolve<IUserRepository>().GetUser();
            Assert.NotEqual("ann.new@example.com", user.AccountInformation.PersonalEmailAddress);
            state.FindUser("ann").Email = "ann.new@example.com";

            await Mvx.IoCProvider.Resolve<IUserAccountDetailsRefresher>().Refresh();

            Assert.Equal("ann.new@example.com", user.AccountInformation.PersonalEmailAddress);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
