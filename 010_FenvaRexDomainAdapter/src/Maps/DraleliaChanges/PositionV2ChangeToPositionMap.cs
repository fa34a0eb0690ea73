using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps.DraleliaChanges
{
    /// <summary>
    /// Takes no IMapper; it relies on the factories and the transaction service only.
    /// </summary>
    public class PositionV2ChangeToPositionMap : IMap
    {
        readonly IPositionFactory _positionFactory;
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        readonly ITransactionService _transactionService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionV2ChangeToPositionMap(IPositionFactory positionFactory,
            IFormattedDecimalFactory formattedDecimalFactory, ITransactionService transactionService)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
