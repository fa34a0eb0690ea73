using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// A limit is sent at the price the take profit option holds.
    /// </summary>
    public class TransactionTakeProfitService : ITransactionTakeProfitService
    {
        public decimal? GetTriggerPrice(ITakeProfitSelectableTransactionOption takeProfitTransactionOption) =>
            takeProfitTransactionOption.PriceValue;
    }
}
