/*
 * Declares navigation parameters for a market list: the DisplayMarkets mode choosing between all
 * markets and selection by Id, a title, the int id and a nested flag.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.NavigationParams.Enums;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IMarketPrepareParam
    {
        DisplayMarkets DisplayMarkets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        string MarketTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        int Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsNested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
