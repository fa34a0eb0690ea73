/*
 * Implements IPreferencesEndpoint by handing every call to Refit's request builder. Each method
 * packs its parameters into an object array and asks the builder for the request function of the
 * interface method with the same name and parameter types. It runs that function with the shared
 * HttpClient and casts the result to the method's task type. The verb and route come from the
 * interface attributes, so no URL appears here. Each operation is written twice, once as a public
 * method and once as an explicit interface member, with identical bodies.
 */
using global::System;
using global::System.Net.Http;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.Serialization;
using global::System.Threading.Tasks;
using global::Refit;

namespace Refit.Implementation
{
    /// <inheritdoc />
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::SOLRIRO.FenvaRex.Endpoints.PreferencesRefitInternalGenerated.Preserve]
    static class Generated
    {
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::SOLRIRO.FenvaRex.Endpoints.PreferencesRefitInternalGenerated.Preserve]
        class SOLRIROFenvaRexEndpointsPreferencesIPreferencesEndpoint
            : global::SOLRIRO.FenvaRex.Endpoints.Preferences.IPreferencesEndpoint
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Set once by the constructor and used by all six methods to turn an interface method
            /// into an HTTP call.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public SOLRIROFenvaRexEndpointsPreferencesIPreferencesEndpoint(HttpClient client, IRequestBuilder requestBuilder)
            {
                // Every request goes out through this one client, which each method passes to the
                // builder's function.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public Task<global::SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response.PreferencesCollectionDTO> Get(string[] preferences)
            {
                // Get is declared params on the interface, so Get("a", "b") arrives as one
                // string[] of two keys, held here as the single argument.
                var arguments = new object[] { preferences };
                // The name and parameter type array pick the interface method whose attribute
                // gives GET /tradingapi/v2/preference; the builder is asked for that function on
                // every call.
                return (Task<global::SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response.PreferencesCollectionDTO>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(string[]) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task Delete(string[] preferences)
            {
                var arguments = new object[] { preferences };
                // Cast to a plain Task because Delete returns no body to the caller.
                return (Task)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(string[]) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task Save(global::SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response.PreferencesCollectionDTO preferencesCollectionDTO)
            {
                var arguments = new object[] { preferencesCollectionDTO };
                // The whole collection DTO is the only argument, for the POST to
                // /tradingapi/v2/preference/save.
                return (Task)requestBuilder.BuildRestResultFuncForMethod("Save", new Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response.PreferencesCollectionDTO) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response.PreferencesCollectionDTO> global::SOLRIRO.FenvaRex.Endpoints.Preferences.IPreferencesEndpoint.Get(string[] preferences)
            {
                // Calls made through an IPreferencesEndpoint reference land in these explicit
                // members, so any change must be mirrored in the public methods above.
                var arguments = new object[] { preferences };
                return (Task<global::SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response.PreferencesCollectionDTO>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(string[]) })(Client, arguments);
            }

            /// <inheritdoc />
            Task global::SOLRIRO.FenvaRex.Endpoints.Preferences.IPreferencesEndpoint.Delete(string[] preferences)
            {
                var arguments = new object[] { preferences };
                return (Task)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(string[]) })(Client, arguments);
            }

            /// <inheritdoc />
            Task global::SOLRIRO.FenvaRex.Endpoints.Preferences.IPreferencesEndpoint.Save(global::SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response.PreferencesCollectionDTO preferencesCollectionDTO)
            {
                var arguments = new object[] { preferencesCollectionDTO };
                return (Task)requestBuilder.BuildRestResultFuncForMethod("Save", new Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response.PreferencesCollectionDTO) })(Client, arguments);
            }
        }
    }
}
#pragma warning restore
