using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Registration for closed order screen objects; formatting and transaction services are
    /// injected through the constructor.
    /// </summary>
    public class ClosedOrderPOMap : IMap
    {
        readonly IFormattedDecimalFactory _formattedDecimalFactory;
        readonly ITransactionService _transactionService;
        readonly IFormattedTextFactory _formattedTextFactory;

        public ClosedOrderPOMap(
            IFormattedDecimalFactory formattedDecimalFactory,
            ITransactionService transactionService,
            IFormattedTextFactory formattedTextFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            _transactionService = transactionService;
            _formattedTextFactory = formattedTextFactory;
        }

        public void Register()
        {
        }
    }
}
