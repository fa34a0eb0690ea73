/*
 * Supplies account ids as ints. It returns every trading account id, the current client account
 * id, and the trading account id for a given account type.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Enums;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface IUserAccountIdsProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<int> GetTradingAccountIds();

        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetCurrentClientAccountId();

        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetTradingAccountId(AccountType accountType);
    }
}
