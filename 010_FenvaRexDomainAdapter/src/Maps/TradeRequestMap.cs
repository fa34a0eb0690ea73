using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Base;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// Adds the order ID service and the price calculator to the mapper and user repository the
    /// base needs.
    /// </summary>
    public class TradeRequestMap : TransactionRequestMapBase
    {
        readonly IDMAOrdersIDService _dmaOrdersIdService;

        /// <summary>
        /// Protected and get-only, so subclasses such as UpdateTradeRequestMap can read the
        /// calculator but cannot replace it.
        /// </summary>
        protected IPriceWithQuoteCalculator PriceWithQuoteCalculator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Passes the mapper and user repository to the base, so its protected fields match these
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeRequestMap(IMapper mapper, IUserRepository userRepository,
            IDMAOrdersIDService dmaOrdersIdService, IPriceWithQuoteCalculator priceWithQuoteCalculator)
            : base(mapper, userRepository)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Register()
        {
        }
    }
}
