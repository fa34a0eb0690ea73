using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces
{
    /// <summary>
    /// What callers of InitializeEconomicCalendarMetaTraderViewModelAction use of it.
    /// </summary>
    public interface IInitializeEconomicCalendarMetaTraderViewModelAction : IGuardedDataContextAction<IEconomicCalendarMetaTraderViewModel>
    {
    }
}
