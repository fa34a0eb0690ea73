using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.MetaTrader.Interfaces
{
    /// <summary>
    /// The MetaTrader user's news tab (NewsMetaTraderFragment's view model).
    /// </summary>
    public interface INewsMetaTraderViewModel : INewsViewModel
    {
    }
}
