using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration(false)]
    public partial class PositionsRepository : IPositionsRepository
    {
        /// <summary>
        /// Lazy defers creating the endpoint until the first read of Value, so constructing this
        /// repository never builds the endpoint itself.
        /// </summary>
        private readonly Lazy<ITradesAndOrdersEndpoint> _tradesAndOrdersEndpoint;
        private readonly IUserRepository _userRepository;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IMapper _mapper;
        private readonly IOrderWithMarketFactory _orderWithMarketFactory;

        #region ctor

        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionsRepository(
            Lazy<ITradesAndOrdersEndpoint> tradesAndOrdersEndpoint,
            IUserRepository userRepository,
            IMarketsRepository marketsRepository,
            IMapper mapper,
            IOrderWithMarketFactory orderWithMarketFactory)
        {
            // Only the Lazy wrapper is stored here; its value is not read, so endpoint creation
            // errors appear at first use.
            this._tradesAndOrdersEndpoint = tradesAndOrdersEndpoint;
            // These arguments are stored without null checks.
            this._userRepository = userRepository;
            this._marketsRepository = marketsRepository;
            this._mapper = mapper;
            this._orderWithMarketFactory = orderWithMarketFactory;
        }

        #endregion ctor
    }
}
