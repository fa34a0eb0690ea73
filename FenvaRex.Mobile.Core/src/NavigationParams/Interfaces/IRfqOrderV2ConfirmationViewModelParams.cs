namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    /// <summary>
    /// What the quote (RFQ) confirmation screen is opened with.
    /// </summary>
    public interface IRfqOrderV2ConfirmationViewModelParams : ITradeOrderV2ConfirmationViewModelParamsBase
    {
    }
}
