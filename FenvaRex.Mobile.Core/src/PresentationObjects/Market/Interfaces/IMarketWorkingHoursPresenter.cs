/*
 * Contract for a presenter of market working hours. SetupMarketWorkingHours takes a market
 * presentation object, and MarketWorkingHoursPO exposes the working hours object the presenter
 * holds.
 */
#region Using Directives

using System.Runtime.CompilerServices;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    public interface IMarketWorkingHoursPresenter
    {
        IMarketWorkingHoursPO MarketWorkingHoursPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetupMarketWorkingHours(IMarketPO marketPO);
    }
}
