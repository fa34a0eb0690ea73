/*
 * Fills a knockout trade ticket with the market it is paired with. When the ticket carries a
 * paired market id, that market is found through the repository's market search and its details
 * are merged onto it by the mapper. Otherwise the ticket's own market details are loaded. The
 * loading flag is cleared once a result comes back, whether or not a market was found.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Knockouts
{
    public class LoadPairedMarketAction : GuardedDataContextAction<IKnockoutTradeTicketViewModel>, ILoadPairedMarketAction
    {
        private readonly IMarketsRepository _marketsRepository;
        private readonly IMapper _mapper;

        public LoadPairedMarketAction(IMarketsRepository marketsRepository, IMapper mapper)
        {
            _marketsRepository = marketsRepository;
            _mapper = mapper;
        }

        protected override async Task DoWithDataContext(CancellationToken cancellationToken)
        {
            var pairedMarket = await GetProperPairedMarket();

            // Both a null result and the Default instance mean nothing was found, so the ticket
            // keeps its previous paired market and minimum distance.
            if (pairedMarket == null || pairedMarket == ConstructedMarketPO.Default)
            {
                DataContext.IsLoading = false;
            }
            else
            {
                DataContext.PairedMarket = pairedMarket;
                DataContext.MinDistance = pairedMarket.Minimum;
                DataContext.IsLoading = false;
            }
        }

        private async Task<IMarketPO> GetProperPairedMarket()
        {
            if (DataContext.PairedMarketId is not null)
            {
                var pairedMarketId = DataContext.PairedMarketId.GetValueOrDefault();

                return await GetPairedMarketDetails(pairedMarketId);
            }

            return await _marketsRepository.GetMarketDetails(DataContext.MarketId);
        }

        private async Task<IMarketPO> GetPairedMarketDetails(int marketId)
        {
            // The search takes the id as text, so 42 becomes "42", and only the first hit is used.
            // A null response or an empty list leads to the Default market being returned.
            var pairedMarket = (await _marketsRepository.GetMarkets(marketId.ToString()).ConfigureAwait(false))?.Dto.FirstOrDefault();

            if (pairedMarket is null)
                return ConstructedMarketPO.Default;

            var marketDetails = await _marketsRepository.GetMarketDetails(pairedMarket.Id);

            return _mapper.From(marketDetails).AdaptWith(pairedMarket);
        }
    }
}
