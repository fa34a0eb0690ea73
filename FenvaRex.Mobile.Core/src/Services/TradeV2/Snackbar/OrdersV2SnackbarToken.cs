namespace FenvaRex.Mobile.Core.Services.TradeV2.Snackbar
{
    /// <summary>
    /// The order notices shown by token; each token's name is its localized text's key.
    /// </summary>
    public enum OrdersV2SnackbarToken
    {
        SnackbarTokenOrderCanceled
    }
}
