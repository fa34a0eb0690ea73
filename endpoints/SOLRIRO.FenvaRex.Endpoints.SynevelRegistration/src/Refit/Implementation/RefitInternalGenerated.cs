/*
 * Implements the registration service interface by handing every call to a Refit request builder
 * instead of building HTTP requests itself. Each method packs its arguments into an object array
 * and asks the builder for a request function, matched by method name and parameter types. It runs
 * that function with the stored HttpClient and casts the untyped result back to the interface's
 * task type. The client and builder are fixed at construction and shared by all calls.
 */
#pragma warning disable
#region Designer generated code
using global::System;
using global::System.Net.Http;
using global::System.Text;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Threading.Tasks;
using global::System.Net.Http.Headers;
using global::System.Diagnostics;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Threading;
using global::System.Runtime.Serialization;
using global::System.Reflection;
using global::System.ComponentModel;
using global::System.Runtime.CompilerServices;
using global::Newtonsoft.Json;


namespace Refit.Implementation
{
    /// <summary>
    /// Holder for the proxy class; being static and internal, it is never instantiated and is not
    /// visible outside this assembly.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    [SOLRIRO.FenvaRex.Endpoints.SynevelRegistrationRefitInternalGenerated.Preserve]
    [Obfuscation(Exclude=true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Generated 
    {
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [SOLRIRO.FenvaRex.Endpoints.SynevelRegistrationRefitInternalGenerated.Preserve]
        [Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class SOLRIROFenvaRexEndpointsSynevelRegistrationISynevelRegistrationService : global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.ISynevelRegistrationService
        {
            /// <summary>
            /// Passed as the first argument to every request function, so all requests go through
            /// this one client and its settings.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Stores both dependencies as given, without null checks; a null builder surfaces only
            /// as a NullReferenceException on the first call.
            /// </summary>
            public SOLRIROFenvaRexEndpointsSynevelRegistrationISynevelRegistrationService(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public Task<global::SOLRIRO.FenvaRex.Core.DTO.Response.ApiErrorResponseDTO> RegisterClient(global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO.SynevelRegistrationRequestDTO registrationRequest,CancellationToken ct)
            {
                // The order must line up with the Type array on the next line, body first and then
                // the token, so the builder can pair each value with its parameter.
                var arguments = new object[] { registrationRequest,ct };
                // Name plus parameter types selects the method, e.g. RegisterClient with
                // (SynevelRegistrationRequestDTO, CancellationToken), so a same-named overload
                // cannot be picked by mistake.
                var func = requestBuilder.BuildRestResultFuncForMethod("RegisterClient", new Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO.SynevelRegistrationRequestDTO),typeof(CancellationToken) });
                // The function returns object; if its runtime type is not a Task of
                // ApiErrorResponseDTO, this cast throws InvalidCastException.
                return (Task<global::SOLRIRO.FenvaRex.Core.DTO.Response.ApiErrorResponseDTO>)func(Client, arguments);
            }
            /// <inheritdoc />
            public Task<global::SOLRIRO.FenvaRex.Core.DTO.Response.ApiErrorResponseDTO> UnregisterClient(global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO.SynevelUnregistrationRequestDTO unregistrationRequest,CancellationToken ct)
            {
                // Same pattern as RegisterClient, with the unregistration DTO in the body slot.
                var arguments = new object[] { unregistrationRequest,ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("UnregisterClient", new Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO.SynevelUnregistrationRequestDTO),typeof(CancellationToken) });
                return (Task<global::SOLRIRO.FenvaRex.Core.DTO.Response.ApiErrorResponseDTO>)func(Client, arguments);
            }
            /// <summary>
            /// Explicit interface implementation with the same body; calls made through an
            /// ISynevelRegistrationService reference dispatch here, not to the public method above.
            /// </summary>
            Task<global::SOLRIRO.FenvaRex.Core.DTO.Response.ApiErrorResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.ISynevelRegistrationService.RegisterClient(global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO.SynevelRegistrationRequestDTO registrationRequest,CancellationToken ct)
            {
                var arguments = new object[] { registrationRequest,ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("RegisterClient", new Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO.SynevelRegistrationRequestDTO),typeof(CancellationToken) });
                return (Task<global::SOLRIRO.FenvaRex.Core.DTO.Response.ApiErrorResponseDTO>)func(Client, arguments);
            }
            /// <summary>
            /// Mirrors the explicit RegisterClient; keep its name and type array in step with the
            /// public UnregisterClient.
            /// </summary>
            Task<global::SOLRIRO.FenvaRex.Core.DTO.Response.ApiErrorResponseDTO> global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.ISynevelRegistrationService.UnregisterClient(global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO.SynevelUnregistrationRequestDTO unregistrationRequest,CancellationToken ct)
            {
                var arguments = new object[] { unregistrationRequest,ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("UnregisterClient", new Type[] { typeof(global::SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO.SynevelUnregistrationRequestDTO),typeof(CancellationToken) });
                return (Task<global::SOLRIRO.FenvaRex.Core.DTO.Response.ApiErrorResponseDTO>)func(Client, arguments);
            }
        }
    }
}

namespace SOLRIRO.FenvaRex.Endpoints.SynevelRegistrationRefitInternalGenerated
{
    /// <summary>
    /// Marker attribute allowed on most member kinds; the code here places it only on the holder
    /// and proxy classes, setting neither field.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Struct)]
    sealed class PreserveAttribute : Attribute 
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
#endregion
