/*
 * Routes position work to injected repositories. A close request goes to the DMA trade repository
 * or the regular trade repository, depending on the request's market. A list of ids is fanned out
 * into single-position reads through the positions repository, and reads that come back null are
 * dropped.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration(false)]
    public partial class PositionRepository : IPositionRepository
    {
        private readonly ITradeRepository _tradesAndOrdersEndpoint;
        private readonly IDMATradeRepository _dmaTradeRepository;
        private readonly IPositionsRepository _positionsRepository;

        #region ctor

        /// <summary>
        /// Only stores the three repositories. Nothing is called on them until one of the methods
        /// runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionRepository(ITradeRepository tradesAndOrdersEndpoint, IDMATradeRepository dmaTradeRepository, IPositionsRepository positionsRepository)
        {
            this._tradesAndOrdersEndpoint = tradesAndOrdersEndpoint;
            this._dmaTradeRepository = dmaTradeRepository;
            this._positionsRepository = positionsRepository;
        }

        #endregion ctor

        /// <summary>
        /// A position on a DMA market is closed through the DMA trade repository, any other through
        /// the trade repository.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task<ITradeOrder> ClosePosition(IClosePositionRequest closePositionRequest) =>
            closePositionRequest.Market.IsDMA
                ? _dmaTradeRepository.CloseTrade(closePositionRequest)
                : _tradesAndOrdersEndpoint.ClosePosition(closePositionRequest);

        /// <summary>
        /// Each position is read from the server on its own, all at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<List<IPosition>> GetPositionList(List<long> positionIds)
        {
            // A null id list is treated as empty and gives an empty result. Task.WhenAll returns
            // results in the order of the ids, so ids [5, 9] give position 5 then position 9. If
            // any single read fails, the whole call fails.
            var positions = await Task.WhenAll((positionIds ?? new List<long>()).Select(id => _positionsRepository.GetPosition((int)id)));
            // GetPosition yields null when the server returns no order for an id, so that id
            // simply drops out of the result instead of leaving a gap.
            return positions.Where(position => position != null).ToList();
        }
    }
}
