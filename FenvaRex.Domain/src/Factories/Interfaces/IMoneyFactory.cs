/*
 * Builds Money values with the currency given as an object, an ISO code or a numeric id, and also
 * builds zero amounts.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    /// <summary>
    /// Returns the concrete Money type, not an interface.
    /// </summary>
    public interface IMoneyFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Money Create(decimal value, ICurrency currency);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Money Create(decimal value, string currencyIso);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Money Create(decimal value, int currencyId);

        /// <summary>
        /// A call to CreateZero() passes null as currencyId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Money CreateZero(int? currencyId = null);
    }
}
