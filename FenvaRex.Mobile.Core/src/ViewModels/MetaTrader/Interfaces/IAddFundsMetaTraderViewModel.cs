using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.MetaTrader.Interfaces
{
    /// <summary>
    /// The MetaTrader user's add-funds tab: a web page whose Url its initialization action sets
    /// (InitializeAddFundsMetaTraderViewModelAction's data context).
    /// </summary>
    public interface IAddFundsMetaTraderViewModel : IWebBrowserViewModel
    {
    }
}
