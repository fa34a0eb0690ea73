/*
 * Two bindable values of the crypto order summary, whether it is refreshing and its total-funds
 * text, each raising a change notice through SetProperty when it changes.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class CryptoOrderSummaryV2PO
    {
        private bool _isOrderSummaryRefreshing;
        private string _formattedTotalFunds;

        public bool IsOrderSummaryRefreshing
        {
            get => _isOrderSummaryRefreshing;
            set => SetProperty(ref _isOrderSummaryRefreshing, value);
        }

        public string FormattedTotalFunds
        {
            get => _formattedTotalFunds;
            set => SetProperty(ref _formattedTotalFunds, value);
        }
    }
}
