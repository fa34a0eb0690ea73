/*
 * Declares an owner of a read-write market presentation object; the property is named Market but
 * its type is IMarketPO, not IMarket.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface IMarketPOOwner
    {
        IMarketPO Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
