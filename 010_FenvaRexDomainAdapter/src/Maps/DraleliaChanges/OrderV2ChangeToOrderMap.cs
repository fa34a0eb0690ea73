using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps.DraleliaChanges
{
    /// <summary>
    /// Maps streamed OrderV2 changes. It needs the order factory, the transaction service, the
    /// decimal factory and the mapper.
    /// </summary>
    public class OrderV2ChangeToOrderMap : IMap
    {
        readonly IOrderFactory _orderFactory;
        readonly ITransactionService _transactionService;
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderV2ChangeToOrderMap(IMapper mapper, IOrderFactory orderFactory,
            ITransactionService transactionService, IFormattedDecimalFactory formattedDecimalFactory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
