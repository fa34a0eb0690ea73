namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// The quantity a transaction screen opens with (none: the preferred quantity), and the currency it
    /// is of.
    /// </summary>
    public class TransactionMoney
    {
        public TransactionMoney(decimal? amount, string currency = null)
        {
            Amount = amount;
            Currency = currency;
        }

        public decimal? Amount { get; }

        public string Currency { get; }
    }
}
