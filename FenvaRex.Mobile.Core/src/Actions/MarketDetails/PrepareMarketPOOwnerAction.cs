/*
 * Gives an action whose data context is a market PO owner and whose input is a domain market the
 * Mapster mapper, kept in a read-only field set by the constructor.
 */
using MapsterMapper;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails
{
    /// <summary>
    /// Fills the market PO owner from a domain market using the mapper.
    /// </summary>
    public partial class PrepareMarketPOOwnerAction : GuardedDataContextAction<IMarketPOOwner, IMarket>, IPrepareMarketPOOwnerAction
    {
        /// <summary>
        /// The only dependency; it cannot be replaced after construction.
        /// </summary>
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareMarketPOOwnerAction(IMapper mapper)
        {
            _mapper = mapper;
        }
    }
}
