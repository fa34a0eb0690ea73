/*
 * Holds the details of a demo account registration: a demo period, a funding amount, login
 * credentials and lead and cookie ids, set once through the constructor and read through
 * getter-only properties, plus a registration status that can be changed later.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Immutable after construction; every value, including the password, is kept exactly as given,
    /// with no checks for null or empty.
    /// </summary>
    internal class DemoUser : IDemoUser
    {
        private readonly string _demoPeriod;
        private readonly decimal _fundingAmount;
        private readonly string _password;
        private readonly string _userName;
        private readonly string _leadID;
        private readonly string _cookieID;

        /// <summary>
        /// Five of the six parameters are strings, so arguments passed in the wrong order still
        /// compile; callers must keep this order.
        /// </summary>
        public DemoUser(
            string demoPeriod, 
            decimal fundingAmount, 
            string password, 
            string userName, 
            string leadID, 
            string cookieID)
        {
            _demoPeriod = demoPeriod;
            _fundingAmount = fundingAmount;
            _password = password;
            _userName = userName;
            _leadID = leadID;
            _cookieID = cookieID;
        }

        public string DemoPeriod => _demoPeriod;
        public decimal FundingAmount => _fundingAmount;
        public string Password => _password;
        public string UserName => _userName;
        public string LeadID => _leadID;
        public string CookieID => _cookieID;
        /// <summary>
        /// Unlike the other members this one has a public setter, so it can change after
        /// construction; until it is assigned, it holds the enum's default value.
        /// </summary>
        public DemoAccountCreationStatus RegistrationStatus { get; set; }
    }

}
