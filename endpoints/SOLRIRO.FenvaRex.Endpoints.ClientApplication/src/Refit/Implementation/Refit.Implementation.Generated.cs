/*
 * Implements the client-application service by turning each call into a request-builder lookup.
 * The arguments are packed into an array, and a function is fetched by method name and parameter
 * types. That function is then run with the shared HttpClient, and its result is cast to the
 * expected task.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;

using Newtonsoft.Json;

namespace Refit.Implementation
{
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [SOLRIRO.FenvaRex.Endpoints.ClientApplicationRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude = true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class Generated
    {
        
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [SOLRIRO.FenvaRex.Endpoints.ClientApplicationRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private class SOLRIROFenvaRexEndpointsClientApplicationIClientApplicationService : SOLRIRO.FenvaRex.Endpoints.ClientApplication.IClientApplicationService
        {
            /// <summary>
            /// Source of the per-method request functions; it is assigned once in the constructor
            /// and shared by every call.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            public HttpClient Client { get; }

            /// <summary>
            /// Stores both dependencies as given; nothing is validated here, so a null one shows up
            /// only on the first call.
            /// </summary>
            public SOLRIROFenvaRexEndpointsClientApplicationIClientApplicationService(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public Task<global::SOLRIRO.FenvaRex.Endpoints.ClientApplication.DTO.VersionInformationResponseDTO> GetVersionInformation(string appKey, CancellationToken ct)
            {
                // Boxed arguments in declared parameter order, matching the type array passed on
                // the next line.
                var arguments = new object[] { appKey, ct };
                // The method name and parameter types together select the interface method whose
                // attributes describe the request.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetVersionInformation", new Type[] { typeof(string), typeof(CancellationToken) }, null );
                // The builder's function returns its result as object, so the cast restores the
                // declared task type.
                return (Task<global::SOLRIRO.FenvaRex.Endpoints.ClientApplication.DTO.VersionInformationResponseDTO>)func(Client, arguments);
            }

            /// <inheritdoc />
            Task<global::SOLRIRO.FenvaRex.Endpoints.ClientApplication.DTO.VersionInformationResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.ClientApplication.IClientApplicationService.GetVersionInformation(string appKey, CancellationToken ct)
            {
                // Explicit interface implementation used when called through
                // IClientApplicationService; it repeats the same three steps rather than
                // forwarding to the public method.
                var arguments = new object[] { appKey, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetVersionInformation", new Type[] { typeof(string), typeof(CancellationToken) }, null );
                return (Task<global::SOLRIRO.FenvaRex.Endpoints.ClientApplication.DTO.VersionInformationResponseDTO>)func(Client, arguments);
            }

        }
    }
}
