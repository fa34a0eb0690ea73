/*
 * Loads markets from the markets repository and appends each one, mapped to a presentation object,
 * to the markets view model's Items. The view model's prepare param picks the source: a ById param
 * loads the markets of the tag whose Id it carries, while a null param or any other display choice
 * loads the popular markets.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class FillMarketsAction : GuardedDataContextAction<IMarketsViewModel>, IFillMarketsAction
    {
        private readonly IMapper _mapper;
        private readonly IMarketsRepository _marketsRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FillMarketsAction(
            IMarketsRepository marketsRepository,
            IMapper mapper
        )
        {
            _marketsRepository = marketsRepository;
            _mapper = mapper;
        }

        /// <summary>
        /// A param ById lists the markets of the tag with that Id; otherwise the popular markets.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            var param = DataContext.MarketPrepareParam;
            // A null param takes the popular branch, because null == ById is false, so param.Id is
            // read only when param is non-null.
            var markets = param?.DisplayMarkets == DisplayMarkets.ById
                ? await _marketsRepository.GetMarketsByTagId(param.Id, token: cancellationToken)
                : await _marketsRepository.GetPopularMarkets(token: cancellationToken);
            // Items are added, not replaced, so a second run appends to whatever is already there.
            foreach (var market in markets.GetMarkets())
                DataContext.Items.Add(_mapper.Map<IMarket, IMarketPO>(market));
        }
    }
}
