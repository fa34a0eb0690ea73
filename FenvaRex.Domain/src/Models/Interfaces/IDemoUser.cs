using FenvaRex.Domain.Models.Enums;
namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Credentials and settings for a demo account.
    /// </summary>
    public interface IDemoUser
    {
        /// <summary>
        /// Held as text rather than a number of days.
        /// </summary>
        string DemoPeriod { get; }
        decimal FundingAmount { get; }
        /// <summary>
        /// Plain-text password for the demo login.
        /// </summary>
        string Password { get; }
        string UserName { get; }

        /// <summary>
        /// The lead identifier
        /// </summary>
        string LeadID { get; }

        /// <summary>
        /// The cookie id
        /// </summary>
        string CookieID { get; }

        DemoAccountCreationStatus RegistrationStatus { get; set; }
    }
}
