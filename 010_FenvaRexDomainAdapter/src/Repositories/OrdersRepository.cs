using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration(false)]
    public partial class OrdersRepository : IOrdersRepository
    {
        private readonly ITradesAndOrdersEndpoint _tradesAndOrdersEndpoint;
        private readonly IUserRepository _userRepository;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IMapper _mapper;
        /// <summary>
        /// The factory that pairs orders with market data; the field name differs from its type, so
        /// search by type when tracing uses.
        /// </summary>
        private readonly IOrderWithMarketFactory _activeOrdersAggregateFactory;

        #region ctor

        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersRepository(ITradesAndOrdersEndpoint tradesAndOrdersEndpoint,
            IUserRepository userRepository,
            IMarketsRepository marketsRepository,
            IMapper mapper,
            IOrderWithMarketFactory activeOrdersAggregateFactory)
        {
            // Arguments are stored without null checks, so a missing dependency only fails when a
            // member first uses it.
            this._tradesAndOrdersEndpoint = tradesAndOrdersEndpoint;
            this._userRepository = userRepository;
            this._marketsRepository = marketsRepository;
            this._mapper = mapper;
            this._activeOrdersAggregateFactory = activeOrdersAggregateFactory;
        }

        #endregion ctor
    }
}
