namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// The V2 ticket's order type taken together with the side it is placed on, as the ticket's place
    /// button shows it. No file names a value of it.
    /// </summary>
    public enum TransactionTypeWithDirectionV2
    {
        Buy,
        Sell,
        BuyLimit,
        SellLimit,
        BuyStop,
        SellStop
    }
}
