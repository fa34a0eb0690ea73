namespace FenvaRex.Mobile.Core.Property
{
    /// <summary>
    /// The names under which a ticket's options raise their values as changed.
    /// </summary>
    public static class TransactionOptionProperties
    {
        public const string Price = "Price";

        public const string Quantity = "Quantity";
    }
}
