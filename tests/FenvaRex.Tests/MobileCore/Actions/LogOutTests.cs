using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore;

public partial class ActionsTests
{
    /// <summary>Through the host's container: the log-out's clears all finish (an unloaded pool included) before the log-in screen shows why.</summary>
    [Fact]
    public void LogOutThroughTheHostsContainerFinishesItsClearsAndShowsTheLogInWithItsReason()
    {
        var view = new ConsoleView(TextWriter.Null);
        HostStart.Start(view);

        Assert.True(Mvx.IoCProvider.Resolve<ILogOutAction>().ExecuteGuarded(LogOutMode.DueToInactivity).Wait(TimeSpan.FromSeconds(10)));

        Assert.Equal(LogOutMode.DueToInactivity, Assert.IsType<InitialLoginViewModel>(view.Current).NavigationParameter);
    }
}
