#pragma warning disable 1591

namespace Refit.Implementation {
    using System;
    using System.Net.Http;
    using SOLRIRO.FenvaRex.Core.Services.Interfaces;

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [System.Diagnostics.DebuggerNonUserCode]
    [SOLRIRO.FenvaRex.CoreRefitInternalGenerated.Preserve]
    [System.Reflection.Obfuscation(Exclude=true)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal static partial class Generated
    {
        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [System.Diagnostics.DebuggerNonUserCode]
        [SOLRIRO.FenvaRex.CoreRefitInternalGenerated.Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private partial class SOLRIROFenvaRexCoreServicesInterfacesIAuthenticationService : SOLRIRO.FenvaRex.Core.Services.Interfaces.IAuthenticationService
        {
            /// <summary>
            /// Request builder received at construction and kept for the life of the instance;
            /// nothing here replaces it.
            /// </summary>
            private readonly IRequestBuilder _requestBuilder;

            /// <summary>
            /// Exposes the HttpClient given at construction, unchanged.
            /// </summary>
            public System.Net.Http.HttpClient Client { get; }

            public SOLRIROFenvaRexCoreServicesInterfacesIAuthenticationService(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                _requestBuilder = requestBuilder;
            }
        }
    }
}

namespace SOLRIRO.FenvaRex.CoreRefitInternalGenerated
{
    using global::System;

    /// <summary>
    /// Marker attribute with no behaviour of its own, applied to the implementation class above;
    /// the AttributeUsage list lets it sit on classes, constructors, delegates, enums, events,
    /// fields, interfaces, methods, properties and structs.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage (global::System.AttributeTargets.Class | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Delegate | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Event | global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Struct)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal sealed class PreserveAttribute : global::System.Attribute {
        // Fields
        public bool AllMembers;

        public bool Conditional;
    }
}
#pragma warning restore 1591
