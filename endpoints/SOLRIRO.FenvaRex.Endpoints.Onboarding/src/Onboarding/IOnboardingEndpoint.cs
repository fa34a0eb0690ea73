using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding
{
    /// <summary>
    /// Interface IOnboardingEndpoint
    /// </summary>
    public interface IOnboardingEndpoint
    {
        /// <summary>
        /// Creates the demo account.
        /// </summary>
        /// <param name="requestDTO">The request DTO.</param>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;ApiDemoAccountResponseDTO&gt;.</returns>
        [Post("/onboardingpartner/DemoAccounts/")]
        Task<ApiDemoAccountResponseDTO> CreateDemoAccount(ApiDemoAccountRequestDTO requestDTO, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Gets the application sources.
        /// </summary>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;IList&lt;ApplicationSourceDTO&gt;&gt;.</returns>
        [Get("/onboardingpartner/applicationsources/")]
        Task<IList<ApplicationSourceDTO>> GetApplicationSources(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Gets the citizenships.
        /// </summary>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;IList&lt;CitizenshipDTO&gt;&gt;.</returns>
        [Get("/onboardingpartner/citizenships/")]
        Task<IList<CitizenshipDTO>> GetCitizenships(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Gets the countries.
        /// </summary>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;IList&lt;CountryDTO&gt;&gt;.</returns>
        [Get("/onboardingpartner/countries/")]
        Task<IList<CountryDTO>> GetCountries(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Gets the cultures.
        /// </summary>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;IList&lt;CultureDTO&gt;&gt;.</returns>
        [Get("/onboardingpartner/cultures/")]
        Task<IList<CultureDTO>> GetCultures(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Gets the employment statuses.
        /// </summary>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;IList&lt;EmploymentTypeDTO&gt;&gt;.</returns>
        [Get("/onboardingpartner/employmentstatuses/")]
        Task<IList<EmploymentTypeDTO>> GetEmploymentStatuses(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Gets the industry sectors.
        /// </summary>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;IList&lt;IndustrySectorDTO&gt;&gt;.</returns>
        [Get("/onboardingpartner/industrysectors/")]
        Task<IList<IndustrySectorDTO>> GetIndustrySectors(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Gets the occupancy types.
        /// </summary>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;IList&lt;OccupancyTypeDTO&gt;&gt;.</returns>
        [Get("/onboardingpartner/occupancytypes/")]
        Task<IList<OccupancyTypeDTO>> GetOccupancyTypes(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Gets the time zones.
        /// </summary>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;IList&lt;TimeZoneDTO&gt;&gt;.</returns>
        [Get("/onboardingpartner/timezones/")]
        Task<IList<TimeZoneDTO>> GetTimeZones(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Gets the titles.
        /// </summary>
        /// <param name="cultureid">The cultureid.</param>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;IList&lt;TitleDTO&gt;&gt;.</returns>
        [Get("/onboardingpartner/titles/")]
        Task<IList<TitleDTO>> GetTitles(int cultureid, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Usernames the exists.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="ct">The ct.</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        [Get("/onboardingpartner/LogOnUsers/Exists")]
        Task<bool> UsernameExists(string username, CancellationToken ct = default(CancellationToken));
    }
}
