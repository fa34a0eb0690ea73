namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// What the ticket's place button does: buy or sell, as a trade or as an order; or nothing, with the text of why.
    /// </summary>
    public abstract record TransactionType
    {
        private TransactionType()
        {
        }

        public sealed record BuyTrade : TransactionType;

        public sealed record SellTrade : TransactionType;

        public sealed record BuyOrder : TransactionType;

        public sealed record SellOrder : TransactionType;

        public sealed record Disabled(string DisabledText) : TransactionType;
    }
}
