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
using DMATrailingStopSuppressedException = FenvaRex.Domain.Exceptions.DMATrailingStopSuppressedException;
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
        public async Task<ITradeOrder> PlaceTradeAsync(ITradeRequest tradeRequest)
        {
            var dmaTradeRequest = JsonConvert.SerializeObject(_mapper.Map<DMANewTradeRequestDTO>(tradeRequest),
                FenvaRexApiSettingsRepository.SerializerSettings);

            // Unlike order placement, this call takes no cancellation token and cannot be
            // cancelled by the caller.
            var response = await _dmaEndpoint.AddTradeAsync(dmaTradeRequest);

            if (response.Response != null)
            {
                return _mapper.Map<ITradeOrder>(response.Response);
            }
            else if (response.ConstraintError != null)
            {
                // Error code 381001 is turned into a DMATrailingStopSuppressedException that
                // carries the nearest trailing stop the market allows, so the caller can offer
                // that value; any other rejection is a plain OrderPlacementException.
                if (response.ConstraintError.ErrorCode == 381001)
                {
                    throw new DMATrailingStopSuppressedException(
                        response.ConstraintError.ErrorMessage,
                        tradeRequest.NearestTrailingStopAllowedForMarket);
                }
                else
                {
                    throw new OrderPlacementException(response.ConstraintError.ErrorMessage);
                }
            }

            // Null is returned when the reply holds neither a trade nor a constraint error.
            return null;
        }
    }
}
