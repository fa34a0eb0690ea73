namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// Instruction status for <see cref="OrderRejectedException"/>
    /// </summary>
    public enum InstructionStatusCode
    {
        /// <summary>
        /// <para>No issues, a confirmation should accompany this result.</para>
        /// <para>The viewstate ExceptionErrorId will be set if any errors occurred</para>
        /// </summary>
        Accepted = 1,

        /// <summary>
        /// The request was unable to complete due to a fault with the market maker
        /// </summary>
        RedCard = 2,

        /// <summary>
        /// The request was unable to complete due to a fault with the market data
        /// </summary>
        YellowCard = 3,

        /// <summary>
        /// There was a fault that aborted the instruction
        /// </summary>
        Error = 4,
        
        /// <summary>
        /// <para>The update step is complete, the request has been validated. However, this is not yet a complete instruction.</para>
        /// <para>Subsequent requests to an overload of PELLALIX.BuildInstruction are expected to complete the instruction at which time the result of this update will be viewable through the pending list.</para>
        /// </summary>
        Pending = 5
    }
}
