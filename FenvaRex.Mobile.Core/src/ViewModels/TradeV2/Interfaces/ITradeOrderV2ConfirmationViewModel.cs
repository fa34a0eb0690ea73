using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces
{
    /// <summary>
    /// The V2 order confirmation screen: opened with the order and its placement, it closes with what the placement answered.
    /// </summary>
    public interface ITradeOrderV2ConfirmationViewModel : IResultViewModelBase<ITradeOrderV2ConfirmationViewModelParams, ITradeOrderV2ConfirmationResultParams>
    {
    }
}
