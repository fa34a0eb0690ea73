using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Interfaces.CapiMessages.Response;
using FenvaRex.Domain.ValueObjects.Account;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.FunctionBlocks.Market.Chart.DependantBlocks.Interfaces;
using FenvaRex.Mobile.Core.Models.Messages;
using FenvaRex.Mobile.Core.Models.Other.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Common.MarketTypes;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders.Interfaces;
using MvvmCross.Plugin.Messenger;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Services;
using SolriroKeys = SOLRIRO.Shared.Abstractions.ConnectionManagement.FeatureFlagsKeys;
namespace FenvaRex.Mobile.Core.Factories.PresentationObjects
{
    /// <summary>
    /// Market presentation objects draw on a messenger, a holder for market commands, a text
    /// formatter and the feature-flags service.
    /// </summary>
    public class MarketPOFactory : IMarketPOFactory
    {
        private readonly IMvxMessenger _messenger;
        private readonly IMarketCommandsHolder _marketCommands;
        private readonly IFormattedTextFactory _formattedTextFactory;
        private readonly IFeatureFlagsService _featureFlagsService;

        /// <summary>
        /// The parameter order, with the formatter second, does not match the field order.
        /// Construct this type by signature, not by field layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPOFactory(
            IMvxMessenger messenger, 
            IFormattedTextFactory formattedTextFactory,
            IMarketCommandsHolder marketCommands,
            IFeatureFlagsService featureFlagsService)
        {
            // All four dependencies are kept for the lifetime of this factory. The feature-flags
            // service is stored here rather than read, so flag values are not fixed at
            // construction.
            _messenger = messenger;
            _marketCommands = marketCommands;
            _formattedTextFactory = formattedTextFactory;
            _featureFlagsService = featureFlagsService;
        }
    }
}
