namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// The seconds and nanos.
    /// </summary>
    public interface IClientAccountCreationDate
    {
        /// <summary>
        /// The seconds since epoch.
        /// </summary>
        long Seconds { get; }

        /// <summary>
        /// The additional nanos of the second in UTC of this datetime, in the range [0,999999999].
        /// </summary>
        long Nanos { get; }
    }
}
