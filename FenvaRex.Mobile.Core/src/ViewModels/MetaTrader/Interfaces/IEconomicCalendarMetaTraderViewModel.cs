using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.MetaTrader.Interfaces
{
    /// <summary>
    /// The MetaTrader user's economic calendar tab: a web page whose Url its initialization action
    /// sets (InitializeEconomicCalendarMetaTraderViewModelAction's data context).
    /// </summary>
    public interface IEconomicCalendarMetaTraderViewModel : IWebBrowserViewModel
    {
    }
}
