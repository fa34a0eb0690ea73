namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// The settings of the account the app works on.
    /// </summary>
    public class UserAppSettings
    {
        public UserAppSettings(long clientAccountId)
        {
            ClientAccountId = clientAccountId;
        }

        public long ClientAccountId { get; }
    }
}
