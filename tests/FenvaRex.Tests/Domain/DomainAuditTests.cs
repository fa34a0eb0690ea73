using FenvaRex.Domain.Adapter.Pools;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Tests.Adapter;

namespace FenvaRex.Tests.Domain;

/// <summary>Audit of the domain's rules, each through the project's own classes.</summary>
public class DomainAuditTests
{
    /// <summary>An account margin the server does not give: the margin pool falls back to an empty (not yet initialised) margin of zero amounts.</summary>
    [Fact]
    public async Task MarginPoolFallsBackToAnEmptyMarginWhenTheServerGivesNone()
    {
        var pool = new MarginPool(Fake<IMarginRepository>.Of((_, _) => Task.FromResult<IMargin>(null)),
            new MarginFactory(null, new MoneyFactory(null), new TimeSpanProvider(), null));

        await pool.Initialize();
        var margin = await ((FenvaRex.Domain.Pools.Interfaces.IGet<IMargin>)pool).Get().WaitAsync(TimeSpan.FromSeconds(5));

        Assert.Equal((false, 0m, "0.0"), (margin.IsInitialized, margin.Cash.Value, margin.OpenTradeEquity.FormattedWithoutCurrency));
    }
}
