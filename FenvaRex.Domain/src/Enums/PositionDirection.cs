namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// What direction your position is in
    /// </summary>
    public enum PositionDirection
    {
        /// <summary>
        /// Unspecified = 0 covers an unset direction; Long and Short start at 1.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// You are long, because you bought
        /// </summary>
        Long = 1,
        /// <summary>
        /// You're short, because you sold
        /// </summary>
        Short = 2
    }
}
