/*
 * Sends DMA trades, both new and closing, through the endpoint's CloseTrade call and maps the
 * reply to ITradeOrder. PlaceTrade fills the close-trade DTO through the mapper, while CloseTrade
 * builds that DTO by hand from the close request. Both go through AddTrade, which treats an empty
 * error message as success and otherwise throws, choosing the exception type by status reason.
 * Neither path takes a cancellation token.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.DMA;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Request;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Adapter.Service;
using NLog;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration]
    public class DMATradeRepository : IDMATradeRepository
    {
        private readonly IDMAEndpoint _dmaEndpoint;
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMATradeRepository(IDMAEndpoint dmaEndpoint, IMapper mapper)
        {
            _dmaEndpoint = dmaEndpoint;
            _mapper = mapper;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ITradeOrder> PlaceTrade(ITradeRequest tradeRequest)
        {
            // A new trade uses the same DTO type as a close. Here the mapper fills it from the
            // trade request rather than naming positions to close.
            return await AddTrade(_mapper.Map<DMACloseTradeRequestDTO>(tradeRequest));
        }

        /// <summary>
        /// Closing is a trade in the other direction that names the positions it closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ITradeOrder> CloseTrade(IClosePositionRequest closePositionRequest)
        {
            // Direction is sent as the lowercased enum name, so Buy becomes "buy". OrderIds go in
            // Close, and AuditId is sent in its string form.
            return await AddTrade(new DMACloseTradeRequestDTO
            {
                MarketId = closePositionRequest.Market.Id,
                Direction = closePositionRequest.Direction.ToString().ToLowerInvariant(),
                Close = closePositionRequest.OrderIds,
                Quantity = closePositionRequest.Quantity,
                BidPrice = closePositionRequest.BidPrice,
                OfferPrice = closePositionRequest.OfferPrice,
                AuditId = closePositionRequest.AuditId.ToString(),
                TradingAccountId = closePositionRequest.TradingAccountId
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<ITradeOrder> AddTrade(DMACloseTradeRequestDTO dmaTradeRequest)
        {
            // Unlike order placement, this call takes no cancellation token and cannot be
            // cancelled by the caller.
            var response = await _dmaEndpoint.CloseTrade(dmaTradeRequest);

            // Success is judged only by ErrorMessage being null or empty, so a reply whose
            // ErrorMessage is "" is mapped and returned whatever its status reason.
            if (string.IsNullOrEmpty(response.ErrorMessage))
            {
                return _mapper.Map<ITradeOrder>(response);
            }

            // Status reason 381001 is turned into a DMATrailingStopSuppressedException; any other
            // rejection is a plain OrderPlacementException.
            if (response.StatusReason == 381001)
            {
                throw new DMATrailingStopSuppressedException(response.ErrorMessage);
            }

            throw new OrderPlacementException(response.ErrorMessage);
        }
    }
}
