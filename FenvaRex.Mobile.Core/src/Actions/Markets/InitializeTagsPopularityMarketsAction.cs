/*
 * Replaces the rows of a tag's market list with the markets carrying that tag, mapped to
 * presentation objects, and then starts the watchlist check on them. Initialize stores the
 * navigation parameter in a field and starts the guarded run, so it must come before Execute,
 * which reads that field. The repository, the mapper and the check action are resolved from the
 * IoC provider on each run rather than injected.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Tag.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MapsterMapper;
using MvvmCross.IoC;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class InitializeTagsPopularityMarketsAction : GuardedDataContextAction<IMarketsSearchInnerTagViewModel>, IInitializeTagsPopularityMarketsAction
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IMvxIoCProvider _provider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializeTagsPopularityMarketsAction(ILocalizationProvider localizationProvider,
                                                     IMvxIoCProvider provider)
        {
            _localizationProvider = localizationProvider;
            _provider = provider;
        }

        /// <summary>
        /// Only Initialize sets this field; it is null until then, so Execute depends on Initialize
        /// having run first.
        /// </summary>
        private IMarketsSearchInnerParams _parameter;

        public Task Initialize(IMarketsSearchInnerParams parameter)
        {
            _parameter = parameter;
            return ExecuteGuarded();
        }

        /// <summary>
        /// Puts the markets of the opened tag in place of the view model's loading rows, each saying whether it is on a watchlist.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            var markets = await _provider.Resolve<IMarketsRepository>().GetMarketsByTagId(_parameter.MarketTag.MarketTagId, token: cancellationToken);
            // Clearing first keeps a second run from appending the new markets after the old rows.
            DataContext.Items.Clear();
            DataContext.Items.AddRange(markets.GetMarkets().Select(_provider.Resolve<IMapper>().Map<IMarket, IMarketPO>));
            // OfType keeps only the market rows of the list, and ToList gives the check a snapshot
            // rather than the live collection.
            _provider.Resolve<IMarketOnWatchlistAvailableCheckAction>().Run(DataContext.Items.OfType<IMarketPO>().ToList());
        }
    }
}
