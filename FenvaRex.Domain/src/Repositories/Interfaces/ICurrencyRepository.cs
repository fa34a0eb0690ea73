/*
 * Declares synchronous currency lookups by id, by ISO code, for the account, and for a market's
 * profit and loss.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface ICurrencyRepository
    {
        ICurrency Find(int currencyId);
        ICurrency Find(string iso);
        ICurrency FindAccountCurrency();
        ICurrency FindProfitAndLossCurrency(IMarket market);
        void Clear();
    }
}
