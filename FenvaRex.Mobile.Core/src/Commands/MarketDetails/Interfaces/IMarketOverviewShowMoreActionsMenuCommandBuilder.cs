using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Commands.MarketDetails.Interfaces
{
    /// <summary>
    /// Builds the command of MarketOverviewShowMoreActionsMenuCommandBuilder.
    /// </summary>
    public interface IMarketOverviewShowMoreActionsMenuCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
