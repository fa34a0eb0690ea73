namespace FenvaRex.Domain.Enums
{
    public enum ExecutionPolicyType
    {
        /// <summary>
        /// Tolerance is declared last but has the value 0, so default(ExecutionPolicyType) is
        /// Tolerance, not MarketOrder.
        /// </summary>
        MarketOrder = 1,

        /// <summary>
        /// Limit, fill or kill.
        /// </summary>
        LimitFillOrKill = 2,

        /// <summary>
        /// Market order with tolerance then cancel if not filled.
        /// </summary>
        ToleranceOrCancel = 3,

        Confirmation = 4,

        Balance = 5,

        /// <summary>
        /// The market maker can take as long as he needs to find the requested quote and may communicate with the client.
        /// </summary>
        RequestForQuote = 6,

        /// <summary>
        /// The current market maker pricing will be used.
        /// </summary>
        TradeAgainstQuote = 7,

        /// <summary>
        /// Market order with tolerance then may get a news quote after tolerance passed.
        /// </summary>
        ToleranceClassic = 8,

        /// <summary>
        /// Market order with tolerance then keeps on trying for the tolerance in the meantime then may get the last quote after tolerance passed.
        /// </summary>
        Tolerance = 0,
    }
}
