#pragma warning disable 1591

namespace Refit.Implementation
{
    using global::System;
    using global::System.Net.Http;
    using global::System.Collections.Generic;
    using global::System.Reflection;
    using global::Refit;

    /// <summary>
    /// The outer static class only holds the implementation type; its attributes keep it out of
    /// coverage reports, debugger stepping and editor listings, and Preserve keeps the linker from
    /// trimming it.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::SOLRIRO.FenvaRex.Endpoints.OnboardingRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class Generated
    {
        
        /// <summary>
        /// The nested class has no access modifier and so is private to Generated; other code
        /// cannot name it and uses it through IOnboardingEndpoint, where calls go to the explicit
        /// implementations further down.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::SOLRIRO.FenvaRex.Endpoints.OnboardingRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class SOLRIROFenvaRexEndpointsOnboardingIOnboardingEndpoint : global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint
        {
            
            /// <summary>
            /// One HttpClient serves every call; the relative paths in the interface attributes are
            /// resolved against its base address, so that address must be set.
            /// </summary>
            public HttpClient Client { get; }
            /// <summary>
            /// Produces the request function for each interface method from Refit's description of
            /// IOnboardingEndpoint; it is set once in the constructor and never reassigned.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
                    
            /// <summary>
            /// Both values are stored as given; a null builder only shows up as an exception on the
            /// first method call, not here.
            /// </summary>
            public SOLRIROFenvaRexEndpointsOnboardingIOnboardingEndpoint(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// Unlike the interface method, this one gives ct no default, so code that calls
            /// through the class type must pass a token. The POST path has no placeholders, so
            /// Refit sends requestDTO as the serialized request body.
            /// </summary>
            public System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response.ApiDemoAccountResponseDTO> CreateDemoAccount(global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Request.ApiDemoAccountRequestDTO requestDTO, System.Threading.CancellationToken ct)
            {
                // Arguments must stay in the interface parameter order, because the builder binds
                // them by position; Refit uses the token to cancel the HTTP call and does not
                // serialize it.
                var arguments = new object[] { requestDTO, ct };
                // The Type array must list the interface parameter types in order, because the
                // builder finds the method by name plus these types; the function it returns
                // yields object, which is why the result is cast to the concrete task type.
                return (System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response.ApiDemoAccountResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("CreateDemoAccount", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Request.ApiDemoAccountRequestDTO), typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// Only the token is passed, so the GET goes to the fixed path, and the response body
            /// is deserialized into a list of ApplicationSourceDTO.
            /// </summary>
            public System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.ApplicationSourceDTO>> GetApplicationSources(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.ApplicationSourceDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetApplicationSources", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// Uses the same token-only pattern; if the server returns a non-success status, Refit
            /// faults the task with an exception instead of returning a list.
            /// </summary>
            public System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CitizenshipDTO>> GetCitizenships(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CitizenshipDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetCitizenships", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// Countries come back as CountryDTO, whose fields CultureDTO inherits, so the same
            /// shape also serves GetCultures.
            /// </summary>
            public System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CountryDTO>> GetCountries(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CountryDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetCountries", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// Differs from GetCountries only in the method name string and the element type, and
            /// both must match the interface for the builder lookup.
            /// </summary>
            public System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CultureDTO>> GetCultures(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CultureDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetCultures", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// The name string must stay GetEmploymentStatuses to match the interface, even though
            /// the element type is EmploymentTypeDTO.
            /// </summary>
            public System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.EmploymentTypeDTO>> GetEmploymentStatuses(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.EmploymentTypeDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetEmploymentStatuses", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// Industry sectors and occupancy types both deserialize into bare Id and Name entries
            /// through EntryBaseDTO.
            /// </summary>
            public System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.IndustrySectorDTO>> GetIndustrySectors(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.IndustrySectorDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIndustrySectors", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            public System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.OccupancyTypeDTO>> GetOccupancyTypes(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.OccupancyTypeDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetOccupancyTypes", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// Time zones arrive with UtcOffset as a string, so the offset is not parsed during
            /// deserialization.
            /// </summary>
            public System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.TimeZoneDTO>> GetTimeZones(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.TimeZoneDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetTimeZones", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// cultureid does not appear in the path template, so Refit appends it as a query
            /// value; for example, cultureid 3 gives /onboardingpartner/titles/?cultureid=3.
            /// </summary>
            public System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.TitleDTO>> GetTitles(int cultureid, System.Threading.CancellationToken ct)
            {
                // The int is boxed into the array, and typeof(int) in the lookup must match the
                // interface signature or the builder cannot match the method.
                var arguments = new object[] { cultureid, ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.TitleDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetTitles", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// username also becomes a query value, for example "abc" gives
            /// /onboardingpartner/LogOnUsers/Exists?username=abc, and the response body is read as
            /// a bool.
            /// </summary>
            public System.Threading.Tasks.Task<bool> UsernameExists(string username, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { username, ct };
                return (System.Threading.Tasks.Task<bool>)requestBuilder.BuildRestResultFuncForMethod("UsernameExists", new global::System.Type[] { typeof(string), typeof(System.Threading.CancellationToken) })(Client, arguments);
            }
            /// <summary>
            /// The explicit implementations start here; each one repeats its public counterpart
            /// line for line, so a change to a request must be made in both places to keep class
            /// and interface calls alike.
            /// </summary>
            System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response.ApiDemoAccountResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.CreateDemoAccount(global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Request.ApiDemoAccountRequestDTO requestDTO, System.Threading.CancellationToken ct)
            {
                // When a caller relies on the interface default, ct arrives here as
                // default(CancellationToken), which equals CancellationToken.None and never
                // cancels.
                var arguments = new object[] { requestDTO, ct };
                return (System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response.ApiDemoAccountResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("CreateDemoAccount", new global::System.Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Request.ApiDemoAccountRequestDTO), typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// Same lookup key as the public GetApplicationSources, so both resolve to the same
            /// interface method description.
            /// </summary>
            System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.ApplicationSourceDTO>> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.GetApplicationSources(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.ApplicationSourceDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetApplicationSources", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CitizenshipDTO>> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.GetCitizenships(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CitizenshipDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetCitizenships", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// Calls made through IOnboardingEndpoint for countries run this body, not the public
            /// method above.
            /// </summary>
            System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CountryDTO>> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.GetCountries(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CountryDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetCountries", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CultureDTO>> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.GetCultures(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.CultureDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetCultures", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// The name string must stay GetEmploymentStatuses here as well, even though the
            /// element type is EmploymentTypeDTO.
            /// </summary>
            System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.EmploymentTypeDTO>> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.GetEmploymentStatuses(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.EmploymentTypeDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetEmploymentStatuses", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.IndustrySectorDTO>> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.GetIndustrySectors(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.IndustrySectorDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIndustrySectors", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// The occupancy-types path returns the same bare Id and Name shape as industry
            /// sectors.
            /// </summary>
            System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.OccupancyTypeDTO>> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.GetOccupancyTypes(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.OccupancyTypeDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetOccupancyTypes", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.TimeZoneDTO>> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.GetTimeZones(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.TimeZoneDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetTimeZones", new global::System.Type[] { typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// The int cultureid is boxed and sent as a query value in the same way as in the
            /// public GetTitles.
            /// </summary>
            System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.TitleDTO>> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.GetTitles(int cultureid, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { cultureid, ct };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.TitleDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetTitles", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) })(Client, arguments);
            }

            
            /// <summary>
            /// Invoking the builder's function starts the GET request; the task completes with the
            /// server's true or false, or faults on a non-success status.
            /// </summary>
            System.Threading.Tasks.Task<bool> global::SOLRIRO.FenvaRex.Endpoints.Onboarding.IOnboardingEndpoint.UsernameExists(string username, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { username, ct };
                return (System.Threading.Tasks.Task<bool>)requestBuilder.BuildRestResultFuncForMethod("UsernameExists", new global::System.Type[] { typeof(string), typeof(System.Threading.CancellationToken) })(Client, arguments);
            }
        }
    }
}
#pragma warning restore 1591
