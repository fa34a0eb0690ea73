/*
 * Holds a creation instant as a count of seconds and a count of nanoseconds, both stored as given,
 * with no range check and no carrying between the two.
 */
namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Models.Interfaces;

    public class ClientAccountCreationDate : IClientAccountCreationDate
    {
        private readonly long seconds;
        private readonly long nanos;

        public ClientAccountCreationDate(long seconds, long nanos)
        {
            this.seconds = seconds;
            this.nanos = nanos;
        }

        public long Seconds => this.seconds;

        public long Nanos => this.nanos;
    }
}
