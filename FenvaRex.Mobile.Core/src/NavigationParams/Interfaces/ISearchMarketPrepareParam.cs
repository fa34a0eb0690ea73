using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    /// <summary>
    /// Carries the state the market search screen should open in.
    /// </summary>
    public interface ISearchMarketPrepareParam
    {
        SearchMarketState StateParam { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The term to search for when the screen opens, if any.
        /// </summary>
        string SearchText { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// A market picked in this search opens a new price alert for it.
        /// </summary>
        bool IsForPriceAlertCreation { get; }
    }
}
