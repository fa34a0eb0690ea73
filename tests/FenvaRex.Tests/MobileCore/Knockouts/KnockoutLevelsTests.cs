using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Knockouts;

public class KnockoutLevelsTests
{
    /// <summary>A page from the top runs to the asked level (selected) and two past it; the next page continues below the
    /// last level handed out; a level not in the list clears the selection and gives the first page.</summary>
    [Fact]
    public async Task LevelsArePagedFromTheAskedLevelAndContinuedBelowIt()
    {
        var (app, _) = await global::FenvaRex.Tests.MobileCore.ViewModels.SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var decimals = Mvx.IoCProvider.Resolve<IFormattedDecimalFactory>();
            IList<IKnockoutLevelPO> levels = Enumerable.Range(100, 10)
                .Select(v => (IKnockoutLevelPO)new KnockoutLevelPO { FormattedValue = decimals.Create(v, 0) }).ToList();
            var action = Mvx.IoCProvider.Resolve<ILoadNextKnockoutLevelsAction>();

            var page = (await action.ExecuteAsync(new LoadNextKnockoutLevelsActionParam(null, levels, null, 104m, true, false))).ToList();
            Assert.Equal(levels.Take(7), page);
            Assert.Equal(new[] { levels[4] }, levels.Where(l => l.IsSelected));

            var next = (await action.ExecuteAsync(CancellationToken.None)).ToList();
            Assert.Equal(levels.Skip(7), next);

            page = (await action.ExecuteAsync(new LoadNextKnockoutLevelsActionParam(null, levels, null, 104.5m, true, false))).ToList();
            Assert.Equal(levels.Take(LoadNextKnockoutLevelsActionParam.DefaultVisibleItemsCount), page);
            Assert.DoesNotContain(levels, l => l.IsSelected);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
