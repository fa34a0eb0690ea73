namespace FenvaRex.Mobile.Core.Models
{
    /// <summary>
    /// How a transaction screen shows money and which quantity it starts at when the user has no
    /// preferred quantity for the market.
    /// </summary>
    public class UserOptions
    {
        public UserOptions(decimal defaultQuantity, string currencyFormat = "{0:#,##0.00} {1}")
        {
            DefaultQuantity = defaultQuantity;
            CurrencyFormat = currencyFormat;
        }

        public decimal DefaultQuantity { get; }

        public string CurrencyFormat { get; }
    }
}
