using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace FenvaRex.Tests.MobileCore.ApplyForAccount;

public class ApplyForAccountTests
{
    /// <summary>From the log-in screen (no log-in): the options list the shipped brand's live then demo link; live opens the live account types, and starting the application for the picked one opens its page (on the stand-in server) in the browser.</summary>
    [Fact]
    public async Task LiveOptionLeadsToTheLiveAccountTypesAndOpensThePickedApplication()
    {
        var output = new ConsoleOutput();
        var view = new ConsoleView(output.Writer);
        HostStart.Start(view);

        await Mvx.IoCProvider.Resolve<LoginViewModel>().NavigateToApplyForAccountCommand.ExecuteAsync();
        var options = Assert.IsType<AccountOptionsViewModel>(view.Current);
        Assert.Equal(["OpenAStandardAccount", "OpenADemoAccount"], options.AccountOptions.Select(o => o.TitleTranslationKey));
        Assert.Equal(["Open account", "Try demo"], options.AccountOptions.Select(o => o.TranslatedButtonTitle));

        options.AccountOptions[0].ButtonClickCommand.Execute(null);
        for (var i = 0; i < 100 && view.Current is not AccountTypesViewModel; i++) await Task.Delay(50);
        var types = Assert.IsType<AccountTypesViewModel>(view.Current);
        Assert.Equal((true, "Open a standard account"), (types.IsLiveAccount, types.Title));
        var live = Assert.Single(types.AccountTypes);

        types.AccountTypeSelectedCommand.Execute(live);
        types.StartApplicationCommand.Execute(null);
        for (var i = 0; i < 100 && !output.ToString().Contains("(browser)"); i++) await Task.Delay(50);
        Assert.Contains("(browser) http://127.0.0.1:5050/apply/live", output.ToString());
    }

    /// <summary>The welcome's demo button opens the demo account types; their "Open" with no type picked is reported, not thrown,
    /// and the screen stays.</summary>
    [Fact]
    public async Task TheWelcomesDemoButtonOpensTheDemoAccountTypes()
    {
        var view = new ConsoleView(TextWriter.Null);
        HostStart.Start(view);
        await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<WelcomeViewModel>();

        await Assert.IsType<WelcomeViewModel>(view.Current).NavigateToCreateDemoAccount.ExecuteAsync();
        var types = Assert.IsType<AccountTypesViewModel>(view.Current);
        Assert.Equal((false, "Open a demo account"), (types.IsLiveAccount, types.Title));

        await ((IMvxAsyncCommand<object>)types.StartApplicationCommand).ExecuteAsync(null);
        Assert.Same(types, view.Current);
    }

    /// <summary>A brand with more than one demo account type offers no single demo option: only the live one.</summary>
    [Fact]
    public async Task SeveralDemoTypesLeaveOnlyTheLiveOption()
    {
        HostStart.Start(new ConsoleView(TextWriter.Null));
        var links = Mvx.IoCProvider.Resolve<IWebLinksFactory>();
        Mvx.IoCProvider.RegisterSingleton<IBrandInfoProvider>(new Brand(new[] { OpenAccountLinkType.Standard, OpenAccountLinkType.Demo, OpenAccountLinkType.FxDemo, OpenAccountLinkType.CfdDemo }
            .ToDictionary(t => t, t => links.CreateSimpleLink($"OpenA{t}Account", "http://127.0.0.1/" + t))));

        var options = (AccountOptionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(AccountOptionsViewModel));
        await options.Initialize();

        Assert.Equal(["OpenAStandardAccount"], options.AccountOptions.Select(o => o.TitleTranslationKey));
    }

    private sealed class Brand(Dictionary<OpenAccountLinkType, IWebLink> links) : IBrandInfoProvider
    {
        public IReadOnlyDictionary<OpenAccountLinkType, IWebLink> GetOpenAccountLinks() => links;
        public string GetInternalRegion(bool shouldIncludeArtificialPPERegion = false) => "Global";
        public string GetBrandRegionCode() => "GB";
        public IEnumerable<ICountryInfo> GetCountriesInfoForCurrentRegion() => [];
        public string GetForgottenUsernameLink() => null;
    }
}
