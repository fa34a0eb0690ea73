namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// When you call the overload of PELLALIX.BuildInstruction that returns PELLALIX.Instruction <see cref="Instruction"/>, this determines the type of instruction to build.
    /// </summary>
    public enum TransactionOutput
    {
        /// <summary>
        /// no operation is available
        /// </summary>
        None,
        /// <summary>
        /// Implicit values: None 0, Trade 1, Order 2, PriceAlert 3.
        /// </summary>
        Trade,
        Order,
		PriceAlert
    }
}
