using FenvaRex.Host;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Core.ViewModels.UILibrary.Root;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.UILibrary;

public class UILibraryTests
{
    /// <summary>From the log-in screen (no log-in): the library lists its pages; the Dialogs entry opens that page, whose items show the sample dialog.</summary>
    [Fact]
    public async Task LibraryOpensTheDialogsPageWhoseItemsShowTheSampleDialog()
    {
        var output = new ConsoleOutput();
        var view = new ConsoleView(output.Writer);
        HostStart.Start(view);

        await Mvx.IoCProvider.Resolve<LoginViewModel>().UILibraryTapCommand.ExecuteAsync();
        var library = Assert.IsType<UILibraryViewModel>(view.Current);
        Assert.Contains("ColourPalette", library.Items.Select(i => i.Title));

        await library.Items.Single(i => i.Title == "Dialogs").ClickCommand.ExecuteAsync();
        var dialogs = Assert.IsType<UILibraryDialogsViewModel>(view.Current);
        Assert.NotEmpty(dialogs.Items);

        _ = dialogs.ItemClickCommand.ExecuteAsync(dialogs.Items[0]);
        for (var i = 0; i < 100 && !output.ToString().Contains("** Warning"); i++) await Task.Delay(50);
        Assert.Contains("** Warning: Your Password will expire within 7 days", output.ToString());
    }

    /// <summary>From the log-in screen (nobody logged in): the segmented-controls page opens, with its segments, and the app
    /// goes on (back to the library).</summary>
    [Fact]
    public async Task TheSegmentedControlsPageOpensBeforeLogIn()
    {
        var view = new ConsoleView(TextWriter.Null);
        HostStart.Start(view);
        await Mvx.IoCProvider.Resolve<LoginViewModel>().UILibraryTapCommand.ExecuteAsync();
        var library = Assert.IsType<UILibraryViewModel>(view.Current);

        await library.Items.Single(i => i.Title == "SegmentedControls").ClickCommand.ExecuteAsync();
        var page = Assert.IsType<UILibrarySegmentedControlsViewModel>(view.Current);
        Assert.Equal(4, page.MarketStatusControl.Count);

        await page.CloseCommand.ExecuteAsync();
        Assert.Same(library, view.Current);
    }
}
