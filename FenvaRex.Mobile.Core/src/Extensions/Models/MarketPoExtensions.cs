/*
 * Declares TryUpdateSpreadVisibility, an extension over IMarketPO items that also takes the user
 * repository; its body is empty.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Domain.Repositories.Interfaces;
namespace FenvaRex.Mobile.Core.Extensions.Models
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public static class MarketPoExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TryUpdateSpreadVisibility(this IEnumerable<IMarketPO> collection, IUserRepository userRepository)
        {
        }
    }
}
