/*
 * Implements the endpoint interface by passing every call through Refit's IRequestBuilder. Each
 * method packs its arguments into an object array and asks the builder for a delegate matched by
 * method name and parameter types. It then runs that delegate with the shared HttpClient and casts
 * the returned object to the declared task type. The client and builder are set once in the
 * constructor and shared by all calls. The interface methods appear twice, as public members and
 * as explicit implementations, with identical bodies, so a call through either route sends the
 * same request.
 */
#pragma warning disable
// ReSharper disable InconsistentNaming

namespace Refit.Implementation {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Http;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Reflection;

    /// <summary>
    /// Static container for the interface implementation; its attributes keep it out of coverage,
    /// debugger stepping and editor suggestions.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    [SOLRIRO.FenvaRex.Endpoints.ChasingReturnsRefitInternalGenerated.Preserve]
    [Obfuscation(Exclude = true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    static class Generated {
        [ExcludeFromCodeCoverage]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obfuscation(Exclude = true)]
        [DebuggerNonUserCode]
        [SOLRIRO.FenvaRex.Endpoints.ChasingReturnsRefitInternalGenerated.Preserve]
        class SOLRIROFenvaRexEndpointsChasingReturnsIChasingReturnsEndpoint : global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.IChasingReturnsEndpoint {
            /// <summary>
            /// Turns interface method descriptions (route, verb, parameter attributes) into request
            /// delegates.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Nothing is validated here, so both arguments must be supplied before any call is
            /// made.
            /// </summary>
            public SOLRIROFenvaRexEndpointsChasingReturnsIChasingReturnsEndpoint(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO.ActivationResponseDTO> GetClientActivationStatus(int clientAccountId, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { clientAccountId, ct };
                // The name and Type array must match the interface signature exactly, here (int,
                // CancellationToken), for the builder to find the method. The arguments array
                // follows the same parameter order.
                var ret = requestBuilder.BuildRestResultFuncForMethod("GetClientActivationStatus", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) })(Client, arguments);
                // The cast succeeds only if the delegate returns a Task of exactly this DTO type;
                // any other type throws InvalidCastException.
                return (System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO.ActivationResponseDTO>)ret;
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO.ChasingReturnsTokenResponseDTO> GetChasingReturnsToken(int clientAccountId, string sessionToken, System.Threading.CancellationToken ct)
            {
                // The session token is passed through unchanged; the interface's Header attribute
                // decides that it travels as a request header.
                var arguments = new object[] { clientAccountId, sessionToken, ct };
                var ret = requestBuilder.BuildRestResultFuncForMethod("GetChasingReturnsToken", new Type[] { typeof(int), typeof(string), typeof(System.Threading.CancellationToken) })(Client, arguments);
                return (System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO.ChasingReturnsTokenResponseDTO>)ret;
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO.ActivationResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.IChasingReturnsEndpoint.GetClientActivationStatus(int clientAccountId, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { clientAccountId, ct };
                var ret = requestBuilder.BuildRestResultFuncForMethod("GetClientActivationStatus", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) })(Client, arguments);
                return (System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO.ActivationResponseDTO>)ret;
            }

            /// <inheritdoc />
            System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO.ChasingReturnsTokenResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.IChasingReturnsEndpoint.GetChasingReturnsToken(int clientAccountId, string sessionToken, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { clientAccountId, sessionToken, ct };
                var ret = requestBuilder.BuildRestResultFuncForMethod("GetChasingReturnsToken", new Type[] { typeof(int), typeof(string), typeof(System.Threading.CancellationToken) })(Client, arguments);
                return (System.Threading.Tasks.Task<global::SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO.ChasingReturnsTokenResponseDTO>)ret;
            }
        }
}
}// ReSharper restore InconsistentNaming
#pragma warning restore
