/*
 * Sets up a guarded result action that turns a market into a string. The constructor takes its
 * repositories and a chart theme provider, and keeps the interesting items, user and culture
 * repositories and the chart theme provider in read-only fields for the action's later work.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails
{
    public partial class PrepareMarketInformationTabAction : GuardedResultAction<IMarket, string>, IPrepareMarketInformationTabAction
    {
        /// <summary>
        /// This is the first placeholder of a .NET composite format string, which string.Format
        /// fills with the first argument after the format.
        /// </summary>
        private const string FirstAppendingIndex = "{0}";

        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IUserRepository _userRepository;
        private readonly ICulturesRepository _culturesRepository;
        private readonly IChartThemeProvider _chartThemeProvider;

        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor into its callers, so it stays a
        /// separate frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareMarketInformationTabAction(IInterestingItemsRepository interestingItemsRepository,
                                                 IUserRepository userRepository,
                                                 ICulturesRepository culturesRepository,
                                                 IThemeRepository themeRepository,
                                                 IChartThemeProvider chartThemeProvider)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _userRepository = userRepository;
            _culturesRepository = culturesRepository;
            _chartThemeProvider = chartThemeProvider;
        }
    }
}
