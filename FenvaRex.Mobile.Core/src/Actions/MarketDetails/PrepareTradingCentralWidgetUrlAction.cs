/*
 * Declares the action that turns a market trading widget parameter into a widget URL string, and
 * keeps the repositories and chart-theme provider it needs for that. The class is declared
 * partial. Its constructor checks each dependency it keeps before storing it.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails
{
    public partial class PrepareTradingCentralWidgetUrlAction : GuardedResultAction<IMarketTradingWidgetPrepareParam, string>,
                                                        IPrepareTradingCentralWidgetUrlAction
    {
        private readonly ICulturesRepository _culturesRepository;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// A composite-format placeholder for the first argument in string.Format.
        /// </summary>
        private const string FirstAppendingIndex = "{0}";
        private readonly IChartThemeProvider _chartThemeProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareTradingCentralWidgetUrlAction(IInterestingItemsRepository interestingItemsRepository,
                                                    IUserRepository userRepository,
                                                    ICulturesRepository culturesRepository,
                                                    IThemeRepository themeRepository,
                                                    IChartThemeProvider chartThemeProvider)
        {
            // Each stored dependency is required. A null one fails construction with an
            // ArgumentNullException that names it.
            _interestingItemsRepository = interestingItemsRepository ?? throw new ArgumentNullException(nameof(interestingItemsRepository));
            _userRepository = userRepository ?? throw new ArgumentNullException(nameof(userRepository));
            _culturesRepository = culturesRepository ?? throw new ArgumentNullException(nameof(culturesRepository));
            _chartThemeProvider = chartThemeProvider ?? throw new ArgumentNullException(nameof(chartThemeProvider));
        }
    }
}
