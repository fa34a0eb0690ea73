/*
 * Describes the body sent to create a demo account: identity and contact details, lookup ids
 * chosen from the onboarding lists, marketing and tracking values, contact preferences and the
 * device in use. The file also declares the device-type enum that the request uses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Request
{
    [DataContract]
    public class ApiDemoAccountRequestDTO
    {
        [DataMember]
        public string Email { get; set; }
        /// <summary>
        /// Nullable lookup ids such as this one can be left unset, while CountryId is a plain int
        /// with no unset state and defaults to 0.
        /// </summary>
        [DataMember]
        public int? ApplicationSourceCode { get; set; }
        [DataMember]
        public int CountryId { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public int? TitleId { get; set; }
        [DataMember]
        public int? CurrencyId { get; set; }
        [DataMember]
        public int? CultureId { get; set; }
        [DataMember]
        public int? TimeZoneId { get; set; }
        [DataMember]
        public System.DateTime? DateOfBirth { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string HomeTelephone { get; set; }
        [DataMember]
        public string MobileTelephone { get; set; }
        /// <summary>
        /// Holds plain product ids, unlike ApplicationSourceDTO.Products, which holds full
        /// ProductDTO entries.
        /// </summary>
        [DataMember]
        public IList<int> Products { get; set; }
        [DataMember]
        public DeviceType DeviceType { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string IPAddress { get; set; }
        [DataMember]
        public string IBCode { get; set; }
        /// <summary>
        /// The object-typed members from here on accept a value of any type, and each is null until
        /// set; what gets written for each one depends on its runtime type.
        /// </summary>
        [DataMember]
        public object MediaChannelId { get; set; }
        [DataMember]
        public object MediaSourceId { get; set; }
        [DataMember]
        public object TxtWebSourceRef { get; set; }
        [DataMember]
        public object TxtSearchTerm { get; set; }
        [DataMember]
        public object TxtWebSourceUrl { get; set; }
        [DataMember]
        public object ChatId { get; set; }
        [DataMember]
        public string SiteCoreCmsId { get; set; }
        /// <summary>
        /// An int here, while the response returns CookieID as a string.
        /// </summary>
        [DataMember]
        public int CookieId { get; set; }
        [DataMember]
        public object KanaFirstName { get; set; }
        [DataMember]
        public object KanaLastName { get; set; }
        [DataMember]
        public object RomanizedFirstName { get; set; }
        [DataMember]
        public object RomanizedLastName { get; set; }
        [DataMember]
        public object SFGoogleGuid { get; set; }
        [DataMember]
        public object HowDidYouHearAboutUs { get; set; }
        [DataMember]
        public object MarginFactor { get; set; }
        [DataMember]
        public object AffiliateBTag { get; set; }
        [DataMember]
        public bool IsContactableViaEmail { get; set; }
        [DataMember]
        public bool IsContactableViaPhone { get; set; }
        [DataMember]
        public bool IsContactableViaSMS { get; set; }
        [DataMember]
        public bool IsContactableViaPost { get; set; }
        /// <summary>
        /// Income and Wealth are plain ints, so an unset value is 0 and cannot be told apart from a
        /// real 0.
        /// </summary>
        [DataMember]
        public int Income { get; set; }
        [DataMember]
        public int Wealth { get; set; }
    }
}

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO
{
    /// <summary>
    /// Declared in the parent DTO namespace, so the request class in the child namespace above
    /// resolves it without a using directive; explicit values fix each number, and Mobile (0) is
    /// what an unset DeviceType property holds.
    /// </summary>
    public enum DeviceType
    { 
        Mobile =  0,
        Tablet = 1,
        Desktop = 2
    }
}
