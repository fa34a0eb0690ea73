/*
 * Holds what an action leading to the market overview view model needs: a markets repository and a
 * navigation command builder for that view model. The constructor stores both in read-only fields,
 * and the class is partial, so its other members reach them through these fields.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails;
using System.Runtime.CompilerServices;
using SOLRIRO.ModularisationBucket.ActionParams;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails
{
    /// <summary>
    /// Takes the V2 overview params, while the command builder is typed to the
    /// IMarketOverviewPrepareParams interface.
    /// </summary>
    public partial class NavigateToMarketOverviewAction : GuardedAction<MarketOverviewPrepareParamsV2>, INavigateToMarketOverviewAction
    {
        private readonly IMarketsRepository _marketsRepository;
        /// <summary>
        /// Set once by the constructor; the builder is fixed to MarketOverviewViewModel with
        /// interface-typed prepare params.
        /// </summary>
        private readonly INavigateToViewModelCommandBuilder<MarketOverviewViewModel, IMarketOverviewPrepareParams> _navigateToMarketOverviewCommandBuilder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateToMarketOverviewAction(IMarketsRepository marketsRepository,
                                              INavigateToViewModelCommandBuilder<MarketOverviewViewModel, IMarketOverviewPrepareParams> navigateToMarketOverviewCommandBuilder)
        {
            _marketsRepository = marketsRepository;
            _navigateToMarketOverviewCommandBuilder = navigateToMarketOverviewCommandBuilder;
        }

        /// <summary>
        /// Left empty, so the invocation origin changes nothing for overview navigation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
        }
    }
}
